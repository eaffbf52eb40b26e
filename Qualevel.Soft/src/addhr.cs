namespace Qualevel.Soft
{
	/// <summary>
	/// 住房出租录入 (module 2): the addhouse body with the rent type 3 and rent captions.
	/// </summary>
	public class addhr : addhouse
	{
		public addhr() : base(2, false)
		{
			this.Name = "addhr";
			this.Text = "addhr";
		}
	}
}
