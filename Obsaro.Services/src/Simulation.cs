using System.Collections;

namespace Obsaro.Services
{
	/// <summary>
	/// Summary description for Simulation.
	/// </summary>
	public class Simulation
	{
		// Simulation Name
		public string simulationName;
		public string ZeroCrossing;
		public double batteryVoltage;
		public double SenseDelay;
		public  double SenseDuration;
		public string alternateSourceName;
		public string alternateClockDriver;
		public string mainClockDriver;

		// Base Frequency
		public short baseFrequency;

		// Number of Sources
		public short sourceCount;

		// Refers to the number of states (three state relays -- states will be 3 else 2)
		public short stateCount;

		// Arraylist of sources
		public ArrayList sources;
		
		// Arraylist of states
		public ArrayList states;

		// Arrylist of timers -- Always 3 timers
		public ArrayList timerList;

		/// <summary>
		/// Both clock drivers start as "V"; the numeric fields start at zero until the caller fills
		/// them.
		/// </summary>
		public Simulation()
		{
			simulationName = "";
			ZeroCrossing = "";
			batteryVoltage = 0.0;
			SenseDelay = 0.0;
			SenseDuration = 0.0;
			alternateSourceName = "";
			alternateClockDriver = "V";
			mainClockDriver = "V";
			baseFrequency = 0;
			sourceCount = 0;
			stateCount = 0;
			sources = new ArrayList();
			states = new ArrayList();
			timerList = new ArrayList();
		}
		
		/// <summary>
		/// Overloaded Constructor
		/// </summary>
		public Simulation(string simulationName, short baseFrequency, short sourceCount, 
			short stateCount, ArrayList sources, ArrayList states, ArrayList timerList)
		{
			this.simulationName = simulationName;
			ZeroCrossing = "";
			batteryVoltage = 0.0;
			SenseDelay = 0.0;
			SenseDuration = 0.0;
			alternateSourceName = "";
			alternateClockDriver = "V";
			mainClockDriver = "V";
			this.baseFrequency = baseFrequency;
			this.sourceCount = sourceCount;
			this.stateCount = stateCount;
			this.sources = sources;
			this.states = states;
			this.timerList = timerList;
		}
	}

	/// <summary>
	/// Summary description for SS1Source.
	/// </summary>
	public class SS1Source
	{
		// Name of the source
		public string sourceName;

		// Harmonic value of the source
		public short Harmonic;

		/// <summary>
		/// Simple constructor
		/// </summary>
		public SS1Source()
		{
			// A defaulted source is named "VA", so the writer formats it as a voltage with two
			// decimals.
			sourceName = "VA";
			Harmonic = 1;
		}
		
		/// <summary>
		/// Overloaded constructor
		/// </summary>
		public SS1Source(string sourceName)
		{
			this.sourceName = sourceName;
			Harmonic = 1;
		}
	}

	/// <summary>
	/// Summary description for State.
	/// </summary>
	public class State
	{
		// Name of the state
		public string stateName;

		// Is it a special state?
		public string stateType;

		// Duration of the state(in cycles)
		public double duration;

		// Duration of the Delay
		public double Delay;

		// Frequency of the state
		public double alternateFrequency;
		public double systemFrequency;

		// ArrayList of source parameter
		public ArrayList sourceParameterList;

		/// <summary>
		/// State with startupdate Frequency
		/// </summary>
		public State(short baseFrequency)
		{
			stateName = "Ph-NFlt";
			sourceParameterList = new ArrayList();
			stateType = "";
			duration = 0.0;
			Delay = 0.0;
			alternateFrequency = baseFrequency;
			systemFrequency = baseFrequency;
		}

		/// <summary>
		/// Simple Constructor
		/// </summary>
		public State(string stateName, ArrayList sourceParameterList, short duration, double systemFrequency)
		{
			this.stateName = stateName;
			this.sourceParameterList = sourceParameterList;
			stateType = "";			// NOTE: this state is a normal state
			this.duration = duration;
			Delay = 0.0;
			alternateFrequency = systemFrequency;
			this.systemFrequency = systemFrequency;
		}
	}
	
	/// <summary>
	/// Summary description for SourceParameter.
	/// </summary>
	public class SourceParameter
	{
		// NOTE: According to the .s1 simul format, these have to be in Volts and Amps.
		// Amplitude of the source
		public double Amplitude;

		// Phase of the source
		public double Phase;

		/// <summary>
		/// Simple constructor
		/// </summary>
		public SourceParameter()
		{
			Amplitude = 0.0;
			Phase = 0.0;
		}

		/// <summary>
		/// Overloaded constructor
		/// </summary>
		public SourceParameter(double Amplitude, double Phase)
		{
			this.Amplitude = Amplitude;
			this.Phase = Phase;
		}
	}

	/// <summary>
	/// Summary description for SS1Timer.
	/// </summary>
	public class SS1Timer
	{
		// Number of the state
		public short stateNumber;
		public string sourceName;
		// Start setting (this represents the type C,O,D,Y or N)
		public string type1;
		// Stop setting (this represents the type O or C)
		public string type2;
		// Pulse settings (this represents the type T)
		public string type3;
		public double result;
		public string unit;

		/// <summary>
		/// State numebr is -1  indicates unused state
		/// </summary>
		public SS1Timer()
		{
			// A state number of -1 marks the timer as unused; the writer still emits all of its
			// fields.
			stateNumber = -1;
			sourceName = "";
			type1 = "C";
			type2 = "O";
			type3 = "T";
			result = 0.0;
			unit = "ms";
		}
	}
}
