namespace Qualevel.Soft
{
	/// <summary>
	/// 商业出租修改 (module 4): the modihouse body on the retail table.
	/// </summary>
	public class modirr : modihouse
	{
		public modirr() : base(4)
		{
			this.Name = "modirr";
			this.Text = "modirr";
		}
	}
}
