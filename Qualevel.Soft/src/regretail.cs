namespace Qualevel.Soft
{
	/// <summary>
	/// 登记商业 (WebSite module 36): reghouse on the retail table.
	/// </summary>
	public class regretail : reghouse
	{
		public regretail() : base(36)
		{
			this.Name = "regretail";
			this.Text = "regretail";
		}
	}
}
