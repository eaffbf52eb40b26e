namespace Qualevel.Soft
{
	/// <summary>
	/// New news article: the modinews form in its add mode.
	/// </summary>
	public class addnews : modinews
	{
		public addnews()
		{
			isadd = true;
			this.Name = "addnews";
			this.Text = "addnews";
		}
	}
}
