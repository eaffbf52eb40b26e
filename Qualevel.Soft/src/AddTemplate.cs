namespace Qualevel.Soft
{
	/// <summary>
	/// New site template: the ModiTemplate form in its add mode.
	/// </summary>
	public class AddTemplate : ModiTemplate
	{
		public AddTemplate()
		{
			isadd = true;
			this.Name = "AddTemplate";
			this.Text = "AddTemplate";
		}
	}
}
