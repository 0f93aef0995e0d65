/*
 * Exports a steady-state simulation into an OLE DB database as a chain of linked rows.
 * InsertSSValues opens the connection and adds one Test row, one Test_Definition_Main row pointing
 * at that test, and one SSimul_Main row pointing at that definition. It then calls
 * SaveSSimulDetails once per state, which adds an SSimul_Detail row and one SSimul_Detail_Source
 * row per source. Each new key comes from a MAX+1 query, with getMaxId as the fallback when that
 * query yields NULL or 0. The connection and command fields are shared by all methods, so
 * InsertSSValues must run first.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Windows.Forms;
using Obsaro.Services;

namespace Obsaro.FControl.PowerSystemModelControls
{
	//----------------------------------v l e x p o r t----------------------------------
	//
	// Description:Exports the simuilation in the microsoft access database file type as given by the user
	//
	// Parameters :
	//	 	none
	// 		
	// Return Value: none.
	//-----------------------------------------------------------------------------------------

	public class F6TestExport
	{
		/// <summary>
		/// Opened by ConnectToDatabase and reused by every query and insert in this class.
		/// </summary>
		private OleDbConnection OleDBConnection;
		private OleDbCommand OleDBCommand;
		/// <summary>
		/// Holds the key of the Test_Definition_Main row that InsertSSValues inserts.
		/// </summary>
		private int intTestDefId;

		public F6TestExport()
		{
		}



		/// <summary>
		/// On an OleDbException this shows the message and calls Environment.Exit(0), which ends
		/// the whole process instead of returning to the caller.
		/// </summary>
		private void  ConnectToDatabase(string dbPath)
		{

			try
			{

				string szConnect = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbPath + ";Persist Security Info=False;Jet OLEDB:Database Password=<DB_PASSWORD>";
				OleDBConnection = new OleDbConnection(szConnect);
				OleDBConnection.Open();
			}
			catch (OleDbException oldbExcp)
			{
				MessageBox.Show(oldbExcp.Message+"  Database Connection Failed. Check Whether Database Exists at the Location ", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
				System.Environment.Exit(0);


			}

		}

		/// <summary>
		/// Fallback key helper. The result depends only on how many rows the query returns: no rows
		/// gives 1, otherwise the row count plus one.
		/// </summary>
		private int getMaxId(string Fld, string Table)
		{
			DataSet ds = new DataSet();

			string query;

			query="SELECT MAX("+Fld+") FROM "+Table;
			OleDbDataAdapter odbDataAdapter=new OleDbDataAdapter(query,OleDBConnection);
			odbDataAdapter.Fill(ds);
			if(ds.Tables[0].Rows.Count==0)
			return 1;
				else return (ds.Tables[0].Rows.Count)+1;
		}


		public void InsertSSValues(SSimulInfo ssInfo, string dbPath, int testPlanId, int relayFunctionId)
		{
			// Must come first, because every later command and SaveSSimulDetails use the
			// connection opened here.
			ConnectToDatabase(dbPath);

			OleDbDataReader reader;

			string szSQL;

			int intTestId;

			int intStateID;

			double TestOrderNumber=0;


			try
			{

			 // On an empty table MAX returns one row holding NULL, which the IsDBNull branch below
			 // handles.
			 szSQL = "SELECT Max(Test_ID)+ 1 AS L_Test_Id FROM Test ";
				OleDBCommand = new OleDbCommand(szSQL, OleDBConnection);
				reader = OleDBCommand.ExecuteReader();
				reader.Read();
				
				
				// Both fallback branches also set TestOrderNumber, so the order-number query below
				// is skipped for them.
				if (!reader.HasRows)
				{
					intTestId = getMaxId("Test_ID","Test");
					TestOrderNumber=getMaxId("Order_Number","Test");
				}
				else if (reader.IsDBNull(0))
				{
					intTestId = getMaxId("Test_ID","Test");
					TestOrderNumber=getMaxId("Order_Number","Test");
				}
				else
				{
					intTestId = reader.GetInt32(0);
				}
				reader.Close();

				// Runs only when the test key came from the query, because TestOrderNumber starts
				// at 0. For example, an existing highest Order_Number of 7 gives 8.
				if(TestOrderNumber==0)
				{

					szSQL="SELECT MAX(Order_Number)+1 as L_Order_Number FROM Test ";
					OleDBCommand = new OleDbCommand(szSQL, OleDBConnection);
					reader=OleDBCommand.ExecuteReader();
					reader.Read();
					if((Convert.ToString(reader.GetDouble(0))).Length==0)
					{
						TestOrderNumber=getMaxId("Order_Number","Test");
					}
					else 
					{  // sets the new test order number
						TestOrderNumber=reader.GetDouble(0);
					}
					

					reader.Close();
				}



				// The test name goes in through the positional "?" placeholder. OleDb matches
				// parameters by order, not by the "@TestName" name. DateTime.Today stores the date
				// with a midnight time.
				szSQL = "INSERT INTO Test(Test_ID,Test_Plan_ID,Order_Number,Test_Name,Test_Type,Time_Stamp) VALUES(" + intTestId + "," + testPlanId + ","+TestOrderNumber+",?," + (int)Obsaro.Services.TestType.SteadyState + ",'" + DateTime.Today + "')";

				OleDBCommand = new OleDbCommand(szSQL, OleDBConnection);
				// Uses the first entry of simulationList and puts a leading space before its name.
				OleDBCommand.Parameters.AddWithValue("@TestName", " " + ((Simulation)ssInfo.simulationList[0]).simulationName);
				// A failure here shows the message and stops the export, so no later insert
				// refers to intTestId.
				try
				{
					OleDBCommand.ExecuteNonQuery();
				}

				catch (OleDbException oldbExcp)
				{
					MessageBox.Show(oldbExcp.Message);
					return;
				}

				// A NULL result or 0 falls back to getMaxId; any other value is used as the new
				// definition key.
				szSQL = "SELECT MAX(Test_Definition_ID) + 1 AS G_Test_Definition_Id FROM Test_Definition_Main ";
				OleDBCommand = new OleDbCommand(szSQL, OleDBConnection);
				reader = OleDBCommand.ExecuteReader();
				reader.Read();
				if (reader.IsDBNull(0))
				{
					intTestDefId = getMaxId("Test_Definition_Id","Test_Definition_Main");
				}
				else if (reader.GetInt32(0) == 0)
				{
					intTestDefId = getMaxId("Test_Definition_Id","Test_Definition_Main");
				}
				else
				{
					intTestDefId = reader.GetInt32(0);
				}

				reader.Close();

				// Links the definition to the test inserted above through intTestId.
				szSQL = "INSERT INTO Test_Definition_Main(Test_Definition_ID, Test_ID, Test_Definition_Date,Relay_Function_ID, Test_Definition_Name, Test_Definition_Description) VALUES (" + intTestDefId + "," + intTestId + ",'" + DateTime.Now + "'," + relayFunctionId + ",'Test Definition1','')";
				OleDBCommand = new OleDbCommand(szSQL, OleDBConnection);
				OleDBCommand.ExecuteNonQuery();
				szSQL = "SELECT MAX(SSimul_ID) + 1 FROM SSimul_Main ";
				OleDBCommand = new OleDbCommand(szSQL, OleDBConnection);
				reader = OleDBCommand.ExecuteReader();
				reader.Read();
				if (reader.IsDBNull(0))
				{
					intStateID = getMaxId("SSimul_ID","SSimul_Main");
				}
				else if (reader.GetInt32(0) == 0)
				{
					intStateID = getMaxId("SSimul_ID","SSimul_Main");
				}
				else
				{
					intStateID = reader.GetInt32(0);
				}

				reader.Close();

				// Concatenating the bool writes the text True into the statement.
				szSQL = "INSERT INTO SSimul_Main(SSimul_ID,Test_Definition_ID, Time_Units, Source_Config,SameFreq_AllStates ) VALUES(" + intStateID + "," + intTestDefId + "," + (int)Obsaro.Services.TimeUnits.TimeUnitSeconds + "," + (int)Obsaro.Services.SourceConfigurationType.SourceConfigurationTypeSixPhaseVoltages + "," + true + ")";

				OleDBCommand = new OleDbCommand(szSQL, OleDBConnection);
				OleDBCommand.ExecuteNonQuery();
				// Runs stateCount times. For example, a stateCount of 4 saves states 0, 1, 2 and 3.
				for (int i = 0; i < (((Simulation)ssInfo.simulationList[0]).stateCount); i++)
				{
					// Each call reads the newest SSimul_Main key, so all states attach to the row
					// inserted just above.
					this.SaveSSimulDetails(ssInfo,i);
				}

			}

			catch (OleDbException oldbExcp)
			{
				MessageBox.Show(oldbExcp.Message);
			}
		}
		/// <summary>
		/// Expects InsertSSValues to have opened the connection and inserted the SSimul_Main row
		/// first.
		/// </summary>
		private void SaveSSimulDetails(SSimulInfo SSInfo, int bytStateIndex)
		{
			
			string szSQL;

			int intSSimulID;
			int intSourceStateID;
			int intSourceID;
			int intSourceCount;
			int i;


			// No +1 here. This reads the latest SSimul_ID so the detail row links to the row just
			// inserted.
			szSQL = "SELECT MAX(SSimul_ID) as L_SSimul_ID FROM SSimul_Main ";
			OleDBCommand = new OleDbCommand(szSQL, OleDBConnection);
			OleDbDataReader reader = OleDBCommand.ExecuteReader();
			reader.Read();
			if (reader.IsDBNull(0))
			{
				intSSimulID = getMaxId("SSimul_ID","SSimul_Main");
			}
			else if (reader.GetInt32(0) == 0)
			{
				intSSimulID = getMaxId("SSimul_ID","SSimul_Main");
			}
			else
			{
				intSSimulID = reader.GetInt32(0);
			}

			szSQL = "SELECT max(SSimul_State_ID) + 1 as L_SSimul_State_ID FROM SSimul_Detail ";
			// The reader from the previous query is closed before a new command runs on the same
			// connection.
			if (!reader.IsClosed)
			{
				reader.Close();
			}
			OleDBCommand = new OleDbCommand(szSQL, OleDBConnection);
			reader = OleDBCommand.ExecuteReader();
			reader.Read();
			if (reader.IsDBNull(0))
			{
				intSourceStateID = getMaxId("SSimul_State_ID","SSimul_Detail");
			}
			else if (reader.GetInt32(0) == 0)
			{
				intSourceStateID = getMaxId("SSimul_State_ID","SSimul_Detail");
			}
			else
			{
				intSourceStateID = reader.GetInt32(0);
			}

			reader.Close();

			Simulation simulation = (Simulation)SSInfo.simulationList[0];
			State state = (State)simulation.states[bytStateIndex];

			// State_No is always 0. The duration is formatted with the current culture, unlike the
			// source values below.
			szSQL = "INSERT INTO SSimul_Detail(SSimul_State_ID, SSimul_ID, State_No, State_Name, Trigger_Condition, Trigger_Name, Max_State_Time, LR_Ratio) VALUES(" + intSourceStateID + "," + intSSimulID + "," + 0 + ",?,'',''," + state.duration.ToString() +"," + 0 + ")";
			OleDBCommand = new OleDbCommand(szSQL, OleDBConnection);
			OleDBCommand.Parameters.AddWithValue("@StateName", (object)state.stateName ?? string.Empty);
			OleDBCommand.ExecuteNonQuery();

			szSQL = "SELECT MAX(Source_Id) +1 as L_Source_Id FROM SSimul_Detail_Source ";
			if (!reader.IsClosed)
			{
				reader.Close();
			}
			OleDBCommand = new OleDbCommand(szSQL, OleDBConnection);
			reader = OleDBCommand.ExecuteReader();
			reader.Read();
			if (reader.IsDBNull(0))
			{
				intSourceID = getMaxId("Source_Id","SSimul_Detail_Source");
			}
			else if (reader.GetInt32(0) == 0)
			{
				intSourceID = getMaxId("Source_Id","SSimul_Detail_Source");
			}
			else
			{
				intSourceID = reader.GetInt32(0);
			}

			reader.Close();




			// A sourceCount of 3 gives rows with Source_Id n, n+1 and n+2 and terminal ids 0, 1
			// and 2. Here n is the key read above.
			intSourceCount = simulation.sourceCount;
			if (intSourceCount > 0)
			{
				for (i = 0; i <= intSourceCount - 1; i++)
				{
					// state.sourceParameterList and simulation.sources are indexed by the same i,
					// so each needs at least sourceCount entries.
					SourceParameter sourceParameter = (SourceParameter)state.sourceParameterList[i];
					// The invariant culture makes the decimal separator a dot whatever the system
					// locale. Every source row shares this state's intSourceStateID.
					szSQL = "INSERT INTO SSimul_Detail_Source(SSimul_State_ID, Source_Id,Source_Name, Amplitude, Phase_Angle, Frequency, Spource_terminal_id) VALUES (" + intSourceStateID + "," + intSourceID + ",?," + Convert.ToString(sourceParameter.Amplitude, CultureInfo.InvariantCulture) + "," + Convert.ToString(sourceParameter.Phase, CultureInfo.InvariantCulture) + "," + Convert.ToString(state.systemFrequency, CultureInfo.InvariantCulture) + "," + i + ")";
					OleDBCommand = new OleDbCommand(szSQL, OleDBConnection);
					OleDBCommand.Parameters.AddWithValue("@SourceName", (object)((SS1Source)simulation.sources[i]).sourceName ?? string.Empty);
					OleDBCommand.ExecuteNonQuery();
					// The key is incremented locally rather than queried again for each source.
					intSourceID++;


				}
			}
		}
	}
}
