/*
 * Carries the seven values decoded from a license key. The verifier reads one instance as the
 * required minimums and builds another from a key. In the failure objects, every integer field
 * holds the same negative number, which marks the decoding step that failed.
 */
using System;

namespace IxroRix.License.Verifier
{
	public class LicenseObject
	{
		public int UserCount { get; set; }
		public int EditionsCode { get; set; }
		public int ValidTillVersionMajorRelease { get; set; }
		public int ApplicationCode { get; set; }
		public DateTime ValidTillDate { get; set; }
		public bool VirtualMaschine { get; set; }
		public int InstancesCount { get; set; }

		public LicenseObject(int userCount, int editionsCode, int validTillVersionMajorRelease, int applicationCode, DateTime validTillDate, bool virtualMaschine, int instancesCount)
		{
			
			this.UserCount = userCount;
			this.EditionsCode = editionsCode;
			this.ValidTillVersionMajorRelease = validTillVersionMajorRelease;
			this.ApplicationCode = applicationCode;
			this.ValidTillDate = validTillDate;
			this.VirtualMaschine = virtualMaschine;
			this.InstancesCount = instancesCount;

			
		}
	}
}
