/*
 * Turns the power-system model in a PSMDataObject into SS1 simulation data for one relay location,
 * chosen by index into relays.relayLocationList. Each builder collects that location's source
 * names, builds states through GetPreorPostState and GetFaultState, adds three default timers, and
 * wraps the result in one Simulation inside an SSimulInfo. MakeState and CreateSS1File create the
 * SS1 folder, ask for a target file with a SaveFileDialog and write it through WriteSSimulFile.
 * FillSSimulInfo returns its result unwritten. Cartesian source values are converted to magnitude
 * and degrees first.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;

using Obsaro.Data.PowerSystemModelData;

namespace Obsaro.Services
{
	/// <summary>
	/// This class is responsible for the generation of the .ss1 files
	/// </summary>
	public class SS1Analysis
	{
		public SS1Analysis()
		{
		}

		/// <summary>
		/// Writes a two-state file (pre-fault, then fault) as version 3. The default name joins the
		/// configuration name, " Breaker" and the location name, e.g. "Radial Line Breaker1".
		/// Cancelling writes nothing, but the SS1 folder has already been created by then.
		/// </summary>
		public static void MakeState(int selectedBreaker, PSMDataObject _psmDataObject, string commonAppDataPath)
		{
			short version = 3;

			int k = 0;
			string power_sys = "ParallelLineFault";

			string strFilePath = commonAppDataPath + "\\SS1";
			// This replaces the initial value. SelectedConfigName always returns at least 11
			// characters, so the Substring(0, 8) below stays in range, e.g. "Radial L".
			power_sys = SelectedConfigName(_psmDataObject);

			if (!System.IO.Directory.Exists(strFilePath))
			{
				System.IO.Directory.CreateDirectory(strFilePath);
			}

			// selectedBreaker must be a valid index here, and GetPreorPostState also uses it to
			// index the load-flow relay list.
			string defaultFileName = power_sys + " Breaker" + _psmDataObject.relays.relayLocationList[selectedBreaker].relayLocationName;

			Logger.Info("Started creating three state SS1 file for " + defaultFileName.Substring(0,8));

			// Let the user select the destination file
			SaveFileDialog saveFileDialog1 = new SaveFileDialog();
			saveFileDialog1.OverwritePrompt = true;
			saveFileDialog1.ValidateNames   = true;
			saveFileDialog1.DefaultExt      = ".ss1";
			saveFileDialog1.Filter          = "S Simul files (*.ss1)|*.ss1";
			string selectedFileName         = strFilePath + "\\" + defaultFileName + ".ss1";
			saveFileDialog1.FileName        = selectedFileName;

			DialogResult result             = saveFileDialog1.ShowDialog();

			if(result == DialogResult.Cancel)
				return;

			selectedFileName = saveFileDialog1.FileName;

			Int32 count     = selectedFileName.Length;
			// Drops the last four characters, taken to be ".ss1", and keeps the text after the
			// last backslash: "C:\Data\SS1\Line A.ss1" gives "Line A", which becomes the
			// simulation name.
			string fileName = selectedFileName.Remove(count - 4, 4);
			int charpos     = fileName.LastIndexOf("\\");
			fileName        = fileName.Substring(charpos + 1);

			//
			// Get the Source List
			//
			ArrayList splist = new ArrayList();
			// Only names go into SS1Source, each with harmonic 1; the writer emits one
			// amplitude/phase pair per source for every state.
			for (k = 0; k < _psmDataObject.relays.relayLocationList[selectedBreaker].sourceList.Count; k++)
			{
				splist.Add(new SS1Source((_psmDataObject.relays.relayLocationList[selectedBreaker].sourceList[k].sourceName)));
			}

			//
			// Create State List
			//

			ArrayList states_local = new ArrayList();
			// The pre state's list comes from the load-flow source list plus an optional zero
			// polarizing entry, so its length can differ from splist.
			states_local.Add(GetPreorPostState(selectedBreaker, 0, _psmDataObject));//Propogation
			states_local.Add(GetFaultState(selectedBreaker,_psmDataObject));//Fault
			

			//
			// Create Timer List
			//
			ArrayList tlist = new ArrayList();
			// WriteSSimulFile reads exactly three timers, so three defaults are supplied, each
			// with stateNumber -1.
			tlist.Add(new SS1Timer());
			tlist.Add(new SS1Timer());
			tlist.Add(new SS1Timer());


			//
			// Create Simulation list
			//
			Simulation simulation = new Simulation(fileName,  _psmDataObject.systemFrequency, 
				(short)(splist.Count), (short)(states_local.Count), splist, states_local, tlist);

			// SSimulInfo writes only the first simulation, so this list holds exactly one.
			ArrayList simulationlist = new ArrayList();
			simulationlist.Add(simulation);

			//
			// Create SSimulInfo
			//
			SSimulInfo ss1Info = new SSimulInfo(version, selectedFileName, 1, simulationlist);
			//
			// Write SS1 file
			//
			ss1Info.WriteSSimulFile(selectedFileName);

			// Reached only after writing completes; an exception from the dialog or the writer
			// propagates without this message.
			Logger.Info("Finished creating three state SS1 file for " + fileName);
		}

		/// <summary>
		/// Follows MakeState's flow, but with a single fault state and a default name of "Breaker"
		/// plus the location name, without the configuration name. That default name, not the
		/// chosen file name, becomes the simulation name.
		/// </summary>
		public static void CreateSS1File(int selectedBreaker, PSMDataObject _psmDataObject, string commonAppDataPath)
		{
			short version = 3;

			string strFilePath = commonAppDataPath + "\\SS1";

			if (!System.IO.Directory.Exists(strFilePath))
			{
				System.IO.Directory.CreateDirectory(strFilePath);
			}

			string defaultFileName = "Breaker" + _psmDataObject.relays.relayLocationList[selectedBreaker].relayLocationName;

			Logger.Info("Started creating SS1 file for " + defaultFileName);

			// Let the user select the destination file
			SaveFileDialog saveFileDialog1 = new SaveFileDialog();
			saveFileDialog1.OverwritePrompt = true;
			saveFileDialog1.ValidateNames   = true;
			saveFileDialog1.DefaultExt      = ".ss1";
			saveFileDialog1.Filter          = "S Simul files (*.ss1)|*.ss1";
			string selectedFileName         = strFilePath + "\\" + defaultFileName + ".ss1";
			saveFileDialog1.FileName        = selectedFileName;

			DialogResult result             = saveFileDialog1.ShowDialog();

			if(result == DialogResult.Cancel)
				return;

			// The dialog may return a path other than the default; only this one is written to.
			selectedFileName = saveFileDialog1.FileName;

			//
			// Get the Source List
			//
			ArrayList splist = new ArrayList();
			for (int k = 0; k < _psmDataObject.relays.relayLocationList[selectedBreaker].sourceList.Count; k++)
			{
				splist.Add(new SS1Source((_psmDataObject.relays.relayLocationList[selectedBreaker].sourceList[k].sourceName)));
			}

			//
			// Create State List
			//
			ArrayList states_local = new ArrayList();
			states_local.Add(GetFaultState(selectedBreaker,_psmDataObject));

			//
			// Create Timer List
			//
			ArrayList tlist = new ArrayList();
			tlist.Add(new SS1Timer());
			tlist.Add(new SS1Timer());
			tlist.Add(new SS1Timer());

			//
			// Create Simulation list
			//
			Simulation simulation = new Simulation(defaultFileName, _psmDataObject.systemFrequency, 
				(short)(splist.Count), (short)(states_local.Count), splist, states_local, tlist);

			ArrayList simulationlist = new ArrayList();
			simulationlist.Add(simulation);

			//
			// Create SSimulInfo
			//
			SSimulInfo ss1Info = new SSimulInfo(version, selectedFileName, 1, simulationlist);
			//
			// Write SS1 file
			//
			ss1Info.WriteSSimulFile(selectedFileName);

			Logger.Info("SS1 File for " + defaultFileName + " has been created");
		}

		/// <summary>
		/// Builds the pre-fault (faultType 0) or post-fault (faultType 1) state of the selected breaker.
		/// </summary>
		public static State GetPreorPostState(int selectedBreaker, int faultType, PSMDataObject _psmDataObject)
		{
			// Starts as a default State named "Ph-NFlt" with no sources; a faultType other than 0
			// or 1 skips the switch and returns it unchanged.
			State preorpost_state;
			ArrayList source_list;
			string statename;
			preorpost_state = new State(_psmDataObject.systemFrequency);

			statename = "";
			// selectedFaultType indexes faultTypeList, and the text found there prefixes the state
			// name, e.g. "<type> Pre".
			string fault_type_str = _psmDataObject.faultPS.faultTypeList[ _psmDataObject.faultPS.selectedFaultType];
			switch (faultType)
			{
				case 0:
				case 1://Preload
					source_list = new ArrayList();
					// Phase offsets added, in this order, to the system voltage angle for the
					// first three sources.
					double[] source_angle = new double[3]{0,240,120};//three phase source, based on the non-faulted polarizing layout
					// A value of 1 inserts a zero source at index 3, and 2 appends one; other
					// values add nothing. Insert(3, …) throws ArgumentOutOfRangeException if fewer
					// than three load-flow sources were added.
					int polarizingsource = _psmDataObject.relays.relayLocationList[selectedBreaker].selectedPolarizingSource;

					//
					// If the flag is set, it will use the LoadFlow results.
					//
					for(int i = 0; i < _psmDataObject.loadFlow.loadFlowRelaysList[selectedBreaker].sourceList.Count; i++)
					{
						double magnitude;
						double angle;

						// With load flow included, each source takes its load-flow value for this
						// breaker, converted to polar when that entry is Cartesian.
						if(_psmDataObject.includeLoadFlow)
						{
							magnitude = _psmDataObject.loadFlow.loadFlowRelaysList[selectedBreaker].sourceList[i].Magnitude;
							angle = _psmDataObject.loadFlow.loadFlowRelaysList[selectedBreaker].sourceList[i].angle;
							if(_psmDataObject.loadFlow.loadFlowRelaysList[selectedBreaker].coordinateType == Coordinate.Cartesian)
							{
								CartesianToPolar(magnitude, angle, out magnitude, out angle);
							}
								
							source_list.Add(new SourceParameter(magnitude,angle));
						}
						else 
						{
							// Otherwise sources 0 to 2 share the system voltage converted to
							// polar, plus their offset. Real 0 and imaginary 66.4 give 66.4 at
							// 90°, so the angles are 90, 330 and 210, left unwrapped. Every later
							// source is zero.
							if(i < 3)
							{
								// System Voltages are in cartesian coordinate.
								double system_magnitude = _psmDataObject.systemVoltageRealPart;
								double system_angle = _psmDataObject.systemVoltageImaginaryPart;
								CartesianToPolar(system_magnitude, system_angle, out system_magnitude, out system_angle);
								// The emf angle will be the angle in the polardizing layout
								system_angle = system_angle + source_angle[i];
								source_list.Add(new SourceParameter(system_magnitude,system_angle));
							}
							else
							{
								source_list.Add(new SourceParameter(0,0));
							}
						}
					}
					//
					// Insert the Zero polarizing source to the 4th position
					//
					if(polarizingsource == 1)
						source_list.Insert(3,new SourceParameter(0,0));
					//
					// Add Zero polarizing source to the 5th position
					//
					if(polarizingsource == 2)
						source_list.Add(new SourceParameter(0,0));
					// Set to the preload state
					if(faultType == 0)
						statename = "Pre";
					else
						statename = "Post";	

					// Pre and post states last 60 against the fault state's 10, and both
					// frequencies take the system frequency.
					preorpost_state = new State(fault_type_str + " " + statename,source_list,60,_psmDataObject.systemFrequency);
					break;
			}
			return preorpost_state;
		}

		/// <summary>
		/// Fault values come from the relay location's own source list, not the load-flow list, one
		/// SourceParameter per source in order, so the count matches splist.
		/// </summary>
		public static State GetFaultState(int selectedBreaker,PSMDataObject _psmDataObject)
		{
			State faultstate;
			ArrayList faultsources = new ArrayList();
			string faultname = _psmDataObject.faultPS.faultTypeList[ _psmDataObject.faultPS.selectedFaultType];

			// Loop through the array from element to element.
			for(int i = 0; i < _psmDataObject.relays.relayLocationList[selectedBreaker].sourceList.Count; i ++)
			{
				double magnitude = _psmDataObject.relays.relayLocationList[selectedBreaker].sourceList[i].Magnitude;
				double angle = _psmDataObject.relays.relayLocationList[selectedBreaker].sourceList[i].angle;
				// The coordinate type is set once per relay location, so every source in the list
				// is converted or none is.
				if(_psmDataObject.relays.relayLocationList[selectedBreaker].coordinateType == Coordinate.Cartesian)
				{
					CartesianToPolar(magnitude, angle, out magnitude, out angle);
				}
				faultsources.Add(new SourceParameter(magnitude,angle));
			}
			// Named "<fault type> Flt" with duration 10.
			faultstate = new State(faultname + " Flt",faultsources,10,_psmDataObject.systemFrequency);

			return faultstate;
		}
        
		// Convert the data from Cartesian coordinate to Polar coordinate.
		private static void CartesianToPolar(double resistance, double reactance, out double magnitude, out double angle)
		{
			// Example: (3, 4) gives magnitude 5 and angle 53.13°.
			magnitude = Math.Sqrt(Math.Pow(resistance,2.0)+Math.Pow(reactance,2.0));
			angle = CalculateAngle(resistance,reactance);
		}

		/// <summary>
		/// Returns degrees in (-180, 180]. It first takes atan(|x|/|r|) as a first-quadrant angle,
		/// then mirrors it by the signs of the inputs. (-3, 4) gives 180 − 53.13 = 126.87, (-3, -4)
		/// gives −126.87, and (0, 0) gives 0.
		/// </summary>
		private static double CalculateAngle(double resistance, double reactance)
		{
			double theta;
			if(resistance == 0.0 && reactance == 0.0)
			{
				theta = 0.0;
				return (theta * 180.0/Math.PI);
			}
			if(Math.Abs(resistance) < Math.Abs(reactance))
			{
				// A real part that is negligible next to the imaginary part (ratio below 1e-15) is
				// treated as 90° before sign handling.
				if(Math.Abs(resistance/reactance) < Math.Pow(10,-15))
				{
					theta = 90.0;
				}
				else
				{
					if(resistance != 0.0)
					{
						theta = Math.Atan(Math.Abs(reactance)/Math.Abs(resistance))*180.0/Math.PI;
					}
					else
					{
						theta = 90.0;
					}
				}
			}
			else
			{
				if(resistance != 0.0)
				{
					theta = Math.Atan(Math.Abs(reactance)/Math.Abs(resistance))*180.0/Math.PI;
				}
				else
				{
					theta = 90.0;
				}
			}
			// Branch order matters: zero resistance with negative reactance matches the first
			// branch and gives −90, and (−1, 0) matches the second and gives 180.
			if( resistance >= 0.0 && reactance < 0.0)
			{
				theta = (-1.0) * theta;
			}
			else if (resistance <= 0.0 && reactance >= 0.0)
			{
				theta = 180.0 - theta;
			}
			else if (resistance <= 0.0 && reactance < 0.0)
			{
				theta = -180.0 + theta;
			}

			return theta;
		}

		/// <summary>
		/// Builds three states (pre, fault, post) as version 4 and returns them unwritten. The
		/// stored file name is the bare default name, with no folder or extension.
		/// </summary>
		public static SSimulInfo FillSSimulInfo(int selectedBreaker, PSMDataObject _psmDataObject)
		{
			short version = 4;

			string power_sys = "Parallel Lines";
			// This overrides the initial value above.
			power_sys = SelectedConfigName(_psmDataObject);

			string defaultFileName = power_sys + " Breaker" + _psmDataObject.relays.relayLocationList[selectedBreaker].relayLocationName;

			//
			// Get the Source List
			//
			ArrayList splist = new ArrayList();
			for (int k = 0; k < _psmDataObject.relays.relayLocationList[selectedBreaker].sourceList.Count; k++)
			{
				splist.Add(new SS1Source((_psmDataObject.relays.relayLocationList[selectedBreaker].sourceList[k].sourceName)));
			}

			//
			// Create State List
			//
			ArrayList states_local = new ArrayList();
			states_local.Add(GetPreorPostState(selectedBreaker, 0, _psmDataObject));//Propogation
			states_local.Add(GetFaultState(selectedBreaker,_psmDataObject));//Fault
			states_local.Add(GetPreorPostState(selectedBreaker, 1, _psmDataObject));//Post	

			//
			// Create Timer List
			//
			ArrayList tlist = new ArrayList();
			tlist.Add(new SS1Timer());
			tlist.Add(new SS1Timer());
			tlist.Add(new SS1Timer());


			//
			// Create Simulation list
			//
			Simulation simulation = new Simulation(defaultFileName,  _psmDataObject.systemFrequency, 
				(short)(splist.Count), (short)(states_local.Count), splist, states_local, tlist);

			ArrayList simulationlist = new ArrayList();
			simulationlist.Add(simulation);

			//
			// Create SSimulInfo
			//
			return new SSimulInfo(version, defaultFileName, 1, simulationlist);
		}
    
		/// <summary>
		/// Maps selectedConfiguration values 0 to 4 to a name; any other value falls back to
		/// "Parallel Lines".
		/// </summary>
		private static string SelectedConfigName(PSMDataObject _psmDataObject)
		{
			String configname = "Parallel Lines";
			switch(_psmDataObject.selectedConfiguration)
			{
				case 0:
					configname = "Single Line";
					break;
				case 1:
					configname = "Parallel Lines";
					break;
				case 2:
					configname = "Single Line With Tap";
					break;
				case 3:
					configname = "Parallel Lines With Tap";
					break;
				case 4:
					configname = "Radial Line";
					break;
			}
			return configname;
		}
	}

}
