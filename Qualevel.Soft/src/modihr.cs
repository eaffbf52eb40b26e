namespace Qualevel.Soft
{
	/// <summary>
	/// 住房出租修改 (module 2): the modihouse body.
	/// </summary>
	public class modihr : modihouse
	{
		public modihr() : base(2)
		{
			this.Name = "modihr";
			this.Text = "modihr";
		}
	}
}
