/*
 * Holds one test plan's values: an int Id, a RelayId, name, description, version, and nullable
 * last-modified and next-test dates.
 */
using System;

namespace Obsaro.Reporting.Services.Data
{
	internal class TestPlan
	{
		public int Id { get; set; }
		public int RelayId { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public DateTime? LastModified { get; set; }
        public DateTime? NextTestDate { get; set; }
		
		public string Version { get; set; }
	}
}
