/*
 * Holds SS1 simulation data and writes it as a plain text file with one value per line. SSimulInfo
 * carries a version, a file name, a simulation count and a list of Simulation objects.
 * WriteSSimulFile reads only the first Simulation and walks its sources, states, per-state source
 * parameters and timers in a fixed order, ending with an end marker. Show_SS1FilesErrorMessage
 * shows a modal error box for an SS1FileError. PowerSystemModelService itself holds no state.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;

namespace Obsaro.Services
{
	public class PowerSystemModelService
	{
		public PowerSystemModelService()
		{

		}
	}

	/// <summary>
	/// Only simulationList[0] is ever written, whatever simulationCount says.
	/// </summary>
	public class SSimulInfo
	{
		// This represents the version of the file
		private short VERSION;
		private const string FILEEND_MARKER = "**XX**F";
		private const short CURRENT_VERSION = 3;
		/// <summary>
		/// Number of timer blocks written; timerList must hold at least this many SS1Timer entries
		/// or the indexer throws.
		/// </summary>
		private const int MAX_TIMER = 3;

		private string fileName;

		// simulationCount is always one (may go above 1 in the future)
		private short simulationCount;

		public ArrayList simulationList;

			
		/// <summary>
		/// Constructor initializing the internal variables to reasonable default values
		/// </summary>
		public SSimulInfo()
		{
			// Defaults to version 3 with an empty simulation list, so WriteSSimulFile on this
			// instance throws at simulationList[0] until a Simulation is added.
			VERSION = CURRENT_VERSION;
			fileName = "";
			simulationCount = 1;	// Always one
			simulationList = new ArrayList();
		}
			
		/// <summary>
		/// Overloaded Constructor
		/// </summary>
		/// <param name="simulationList"></param>
		public SSimulInfo(short version, string fileName, short simulationCount, ArrayList simulationList)
		{
			VERSION = version;
			this.fileName = fileName;
			this.simulationCount = simulationCount;
			// Keeps the caller's ArrayList by reference, so later changes to it show up when the
			// file is written.
			this.simulationList = simulationList;
		}
		
		/// <summary>
		/// This routine writes the SSimulInfo to a file.  It writes the SS1 file in WQF format
		/// </summary>
		/// <param name="fileName"></param> Complete path and filename.
		/// <returns></returns> bool
		public bool WriteSSimulFile(String fileName)
		{
			// File.CreateText creates the file or overwrites an existing one, writing UTF-8.
			StreamWriter ss1File = File.CreateText(fileName);

			// VERSION is appended after "000" as is: 3 gives "VER;0003" and 4 gives "VER;0004".
			ss1File.WriteLine("VER;000" + VERSION);

			// Writes the path argument, which hides the fileName field, so the stored name does
			// not appear in the file.
			ss1File.WriteLine(fileName);	// This doesn't need any conversion


			// Header lines follow in this fixed order; numbers are converted with the current
			// culture and trimmed.
			ss1File.WriteLine(Convert.ToString(simulationCount).Trim());
			ss1File.WriteLine(((Simulation)simulationList[0]).simulationName);
			ss1File.WriteLine(((Simulation)simulationList[0]).ZeroCrossing);
			ss1File.WriteLine(Convert.ToString(((Simulation)simulationList[0]).batteryVoltage).Trim());
			ss1File.WriteLine(Convert.ToString(((Simulation)simulationList[0]).SenseDelay).Trim());
			ss1File.WriteLine(Convert.ToString(((Simulation)simulationList[0]).SenseDuration).Trim());
			ss1File.WriteLine(((Simulation)simulationList[0]).alternateSourceName);
			ss1File.WriteLine(((Simulation)simulationList[0]).alternateClockDriver);
			ss1File.WriteLine(((Simulation)simulationList[0]).mainClockDriver);
			ss1File.WriteLine(Convert.ToString(((Simulation)simulationList[0]).baseFrequency).Trim());
			ss1File.WriteLine(Convert.ToString(((Simulation)simulationList[0]).sourceCount).Trim());
			ss1File.WriteLine(Convert.ToString(((Simulation)simulationList[0]).stateCount).Trim());

			// Source lines use the stored sourceCount, not sources.Count; a count larger than the
			// list throws ArgumentOutOfRangeException.
			for ( int i = 0; i < ((Simulation)simulationList[0]).sourceCount; i++)
			{
				ss1File.WriteLine(((SS1Source)((Simulation)simulationList[0]).sources[i]).sourceName);
				ss1File.WriteLine(Convert.ToString(((SS1Source)((Simulation)simulationList[0]).sources[i]).Harmonic).Trim());
			}

			// State blocks follow states.Count, so their number matches the list even if the
			// stateCount header line differs.
			for (int j = 0; j < ((Simulation)simulationList[0]).states.Count; j++)
			{
				ss1File.WriteLine(((State)((Simulation)simulationList[0]).states[j]).stateName);

				ss1File.WriteLine(((State)((Simulation)simulationList[0]).states[j]).stateType);

				// Each state needs at least sourceCount entries in its sourceParameterList,
				// because index k is shared with the sources list.
				for ( int k = 0; k < ((Simulation)simulationList[0]).sourceCount; k++)
				{
					string sourceName;

					sourceName = ((SS1Source)((Simulation)simulationList[0]).sources[k]).sourceName;

					// Amplitude precision depends on the source name. A name containing an
					// uppercase "V" gets two decimals (120 gives "120.00"), and any other name
					// gets three (2.5 gives "2.500"). The phase always gets one decimal (240 gives
					// "240.0"), and all use the current culture.
					if( sourceName.IndexOf("V") != -1)
						ss1File.WriteLine(String.Format("{0:0.00}",((SourceParameter)((State)((Simulation)simulationList[0]).states[j]).sourceParameterList[k]).Amplitude).Trim());
					else
						ss1File.WriteLine(String.Format("{0:0.000}",((SourceParameter)((State)((Simulation)simulationList[0]).states[j]).sourceParameterList[k]).Amplitude).Trim());

				
					ss1File.WriteLine(String.Format("{0:0.0}",(((SourceParameter)((State)((Simulation)simulationList[0]).states[j]).sourceParameterList[k]).Phase)).Trim());

				}
				ss1File.WriteLine(Convert.ToString(((State)((Simulation)simulationList[0]).states[j]).duration).Trim());
				// Only a state whose type is exactly "Pulse" gets the extra delay line, making
				// that state block one line longer.
				if(string.Compare(((State)((Simulation)simulationList[0]).states[j]).stateType, "Pulse") == 0)	// Write Pulse state type
				{
					ss1File.WriteLine(Convert.ToString(((State)((Simulation)simulationList[0]).states[j]).Delay).Trim());
				}
				ss1File.WriteLine(Convert.ToString(((State)((Simulation)simulationList[0]).states[j]).alternateFrequency).Trim());
				ss1File.WriteLine(Convert.ToString(((State)((Simulation)simulationList[0]).states[j]).systemFrequency).Trim());
			}

			// Each timer writes seven lines; a default SS1Timer writes -1, an empty name, C, O, T,
			// 0 and ms.
			for ( int i = 0; i < MAX_TIMER; i++)
			{
				ss1File.WriteLine(Convert.ToString(((SS1Timer)((Simulation)simulationList[0]).timerList[i]).stateNumber).Trim());
				ss1File.WriteLine(((SS1Timer)((Simulation)simulationList[0]).timerList[i]).sourceName);
				ss1File.WriteLine(((SS1Timer)((Simulation)simulationList[0]).timerList[i]).type1);
				ss1File.WriteLine(((SS1Timer)((Simulation)simulationList[0]).timerList[i]).type2);
				ss1File.WriteLine(((SS1Timer)((Simulation)simulationList[0]).timerList[i]).type3);
				ss1File.WriteLine(Convert.ToString(((SS1Timer)((Simulation)simulationList[0]).timerList[i]).result).Trim());
				ss1File.WriteLine(Convert.ToString(((SS1Timer)((Simulation)simulationList[0]).timerList[i]).unit).Trim());
			}

			// Last line should have "**XX**F" designating THE END of file
			ss1File.WriteLine(FILEEND_MARKER);

			// Close flushes the buffered text; the method returns true whenever it gets here, and
			// IO errors surface as exceptions instead.
			ss1File.Close();

			return true;
		}

		/// <summary>
		/// This method should be used to display any error message for the IO
		/// </summary>
		/// <param name="errorCode"></param>
		public void Show_SS1FilesErrorMessage(SS1FileError errorCode)
		{
			string strMessage = "Error: ";

			// Codes other than the two listed leave the bare "Error: " prefix.
			switch(errorCode)
			{
				case SS1FileError.SS1ReadError:
					strMessage = strMessage + "Reading SS1 file";
					break;
				case SS1FileError.SS1WriteError:
					strMessage = strMessage + "Writing SS1 file";
					break;
			}

			// MessageBox.Show blocks until the user closes the box.
			MessageBox.Show(strMessage, "Error");
		}
	}
}
