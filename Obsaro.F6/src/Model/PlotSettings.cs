/*
 * Keeps a list of named plot property sets and records the selected one by name. Lookups use
 * List.Find with exact name equality, so on duplicate names the first entry wins, and when nothing
 * matches the result is null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Obsaro.Util;
using Iocomp.Types;
using Iocomp.Classes;

namespace Obsaro.F6.Model
{
	public class PlotSettings
	{
		[XmlArray("plot-properties")]
		public List<PlotProperties> PlotProperties { get; private set; }

		public PlotSettings()
		{
			PlotProperties = new List<PlotProperties>();
		}

		public PlotSettings(PlotProperties oDefault)
			: this()
		{
			PlotProperties.Add(oDefault);
			// The default entry becomes the selection, so SelectedPlotProperties finds it at once.
			SelectedPlotPropertyName = oDefault.Name;
		}


		[XmlAttribute("selected-plot-properties")]
		public string SelectedPlotPropertyName { get; set; }


		[XmlIgnore]
		public IEnumerable<string> PlotPropertiesNames
		{
			get 
			{
				return from p in PlotProperties
					   select p.Name;
			}
		}

		public PlotProperties GetPlotProperties(string sName)
		{
			return PlotProperties.Find(p => p.Name == sName);
		}


		[XmlIgnore]
		public PlotProperties SelectedPlotProperties
		{
			get
			{
				return GetPlotProperties(SelectedPlotPropertyName);
			}
		}
	}
}
