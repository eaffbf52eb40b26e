namespace Qualevel.Soft
{
	/// <summary>
	/// 商业出售修改 (module 3): the modihouse body on the retail table.
	/// </summary>
	public class modirs : modihouse
	{
		public modirs() : base(3)
		{
			this.Name = "modirs";
			this.Text = "modirs";
		}
	}
}
