namespace Qualevel.Soft
{
	/// <summary>
	/// 商业出售录入 (module 3): the addhouse body on the retail table, type 0.
	/// </summary>
	public class addrs : addhouse
	{
		public addrs() : base(3, false)
		{
			this.Name = "addrs";
			this.Text = "addrs";
		}
	}
}
