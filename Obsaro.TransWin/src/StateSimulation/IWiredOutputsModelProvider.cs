/*
 * Exposes four read-only getters: wired outputs and states as lists, the test, and a string.
 */
using System.Collections.Generic;
using Obsaro.F6.Model;

namespace Obsaro.TransWin.StateSimulation
{
	public interface IWiredOutputsModelProvider
	{
		IList<WiredOutput> WiredOutputs { get; }
		IList<State> States { get; }
		TestBase Test { get; }
		string FirstUnusedOutput { get; }
	}
}
