/*
 * Flattens the relay, test plan, test and test result tree of a ReportData into a flat list of
 * SingleTableReportData rows, going only as deep as iLevels (1 to 4) asks. A parent with no
 * children still yields a row whose missing child is a new object with Id -1, so the parent is
 * kept in the table. Levels below the requested depth are passed as null.
 */
using System.Collections.Generic;
using System.Linq;
using Obsaro.F6.Reporting.Services.Data;

namespace Obsaro.F6.Reporting.Services.Converters {
	internal static class ConvertToSingleTable {
		internal static List<SingleTableReportData> Convert (ReportData data, int iLevels) {
			var list = new List<SingleTableReportData> ();
			switch (iLevels) {
			case 4:
				foreach (var item in data.Relays) {
					if (item.TestPlans.Count == 0) {
						list.Add (new SingleTableReportData (item, new TestPlan () { Id = -1 }, null, null));
					} else {
						foreach (var tp in item.TestPlans) {
							if (tp.Tests.Count == 0) {
								list.Add (new SingleTableReportData (item, tp, new Test () { Id = -1 }, null));
							} else {
								foreach (var t in tp.Tests) {
									// Only tests with TestHistoryIndex 0 produce rows; other tests
									// are skipped at both depths 3 and 4.
									if (t.TestHistoryIndex == 0) {
										var resultList =  data.TestDatas [t.Id].TestResults;
										if (resultList.Count() == 0) {
											list.Add (new SingleTableReportData (item, tp, t, new TestResult () { Id = -1 }));
										} else {
											foreach (var tr in resultList) {
												// Results with TestHistoryIndex 0 are left out, so a
												// test whose results all have index 0 adds no row at
												// all, unlike the empty-list case above.
												if (tr.TestHistoryIndex > 0) {
													list.Add (new SingleTableReportData (item, tp, t, tr));
												}
											}
										}
									}
								}
							}
						}
					}
				}
				break;
			case 3:
				foreach (var item in data.Relays) {
					if (item.TestPlans.Count == 0) {
						list.Add (new SingleTableReportData (item, new TestPlan () { Id = -1 }, null, null));
					} else {
						foreach (var tp in item.TestPlans) {
							if (tp.Tests.Count == 0) {
								list.Add (new SingleTableReportData (item, tp, new Test () { Id = -1 }, null));
							} else {
								foreach (var t in tp.Tests) {
									if (t.TestHistoryIndex == 0) {
										list.Add (new SingleTableReportData (item, tp, t, null));
									}
								}
							}
						}
					}
				}
				break;
			case 2:
				foreach (var item in data.Relays) {
					if (item.TestPlans.Count == 0) {
						list.Add (new SingleTableReportData (item, new TestPlan () { Id = -1 }, null, null));
					} else {
						foreach (var tp in item.TestPlans) {
							list.Add (new SingleTableReportData (item, tp, null, null));
						}
					}
				}
				break;
			case 1:
				foreach (var item in data.Relays) {
					list.Add (new SingleTableReportData (item, null, null, null));
				}
				break;
			default:
				// Any other depth, such as 0 or 5, returns one row of all nulls rather than an
				// empty list.
				list.Add (new SingleTableReportData (null, null, null, null));
				break;
			}
			return list;
		}
	}
}
