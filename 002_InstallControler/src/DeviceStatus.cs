/*
 * Holds three status integers and reduces them to one started or not-started answer in StartCheck.
 */
namespace InstallControler
{
	class DeviceStatus
	{
		private int st;
		private int pr;
		private int cr;

		public DeviceStatus(int st, int pr, int cr)
		{
			this.st = st;
			this.pr = pr;
			this.cr = cr;
		}
		/// <summary>
		/// Returns true only when cr is 0, pr is 0 and st has the 8 bit set; every other
		/// combination, including any nonzero cr, returns false. Example: cr=0, pr=0, st=0x0A gives
		/// true, since 0x0A &amp; 8 is 8.
		/// </summary>
		public bool StartCheck()
		{
			bool ret = true;

			if (0 == cr)	// SUCCESS
			{	// CASE 0
				if (0 != (22 & pr) && 0 != (1024 & st))
				{
					ret = false;
				}
				else if (0 != pr)
				{	// NOT START 
					ret = false;
				}
				else
				{
					bool isStatus = false;
					if (0 != (1024 & st))
					{
						isStatus = true;
					}
					if (0 != (32768 & st))
					{
						isStatus = true;
					}
					if (0 != (8 & st))
					{	// DN_STARTED
						ret = true;
					}
					else if (isStatus)
					{	// has status
						ret = false;
					}
					else
					{
						ret = false;
					}
				}
			}
			else
			{	// CASE 1
				if (0 != (13 & cr) || 0 != (37 & cr))
				{
					ret = false;
				}
				else
				{
					ret = false;
				}
			}

			return ret;
		}
	}
}
