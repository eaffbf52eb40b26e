namespace Qualevel.Soft
{
	/// <summary>
	/// 住房出售修改 (module 1): the addhouse body in edit mode, record Utils.artid, with the
	/// house.AddTable action bar. modihr, modirs and modirr pass their module.
	/// </summary>
	public class modihouse : addhouse
	{
		public modihouse() : this(1)
		{
		}

		protected modihouse(int mod) : base(mod, true)
		{
			this.Name = "modihouse";
			this.Text = "modihouse";
		}
	}
}
