/*
 * Watermarks and shrinks images on disk. Load copies a file into a new 32-bit bitmap and closes
 * the file at once, so the result can be drawn on and saved back over the same path. Save picks
 * the format from the target's extension, falling back to JPEG.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace Qualevel.Common
{
	//图片水印与缩略
	public static class WaterMark
	{
		//在 src 右下角加水印图，另存为 dest；失败时不留下 dest
		public static void AddWaterPic(string src, string dest, string watermark)
		{
			try
			{
				using (Bitmap pic = Load(src))
				using (Bitmap mark = Load(watermark))
				{
					using (Graphics g = Graphics.FromImage(pic))
					{
						// The mark sits 10 pixels in from the right and bottom edges, clamped at 0
						// when it is too large: an 800×600 picture with a 200×50 mark puts it at
						// 590, 540.
						int x = Math.Max(0, pic.Width - mark.Width - 10);
						int y = Math.Max(0, pic.Height - mark.Height - 10);
						g.DrawImage(mark, new Rectangle(x, y, mark.Width, mark.Height));
					}
					Save(pic, dest);
				}
			}
			catch
			{
				try
				{
					File.Delete(dest);
				}
				catch
				{
				}
			}
		}
		//按宽度等比缩小（比 width 窄的不放大），可原地处理（src 与 dest 相同）
		public static void ToThumbnailImages(string src, string dest, int width)
		{
			using (Bitmap pic = Load(src))
			{
				Bitmap img = pic;
				if (width > 0 && pic.Width > width)
				{
					// Height keeps the aspect ratio, with at least 1 pixel: 1600×1200 at width 800
					// gives 600.
					int height = Math.Max(1, (int)Math.Round((double)pic.Height * width / pic.Width));
					img = new Bitmap(width, height);
					using (Graphics g = Graphics.FromImage(img))
					{
						g.InterpolationMode = InterpolationMode.HighQualityBicubic;
						g.DrawImage(pic, new Rectangle(0, 0, width, height));
					}
				}
				else if (string.Equals(Path.GetFullPath(src), Path.GetFullPath(dest), StringComparison.OrdinalIgnoreCase))
				{
					return;//原地且无需缩小
				}
				try
				{
					Save(img, dest);
				}
				finally
				{
					if (img != pic)
					{
						img.Dispose();
					}
				}
			}
		}
		//读入内存后立即释放文件，返回可绘制的 32 位位图
		private static Bitmap Load(string file)
		{
			using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			using (Image img = Image.FromStream(fs))
			{
				Bitmap bmp = new Bitmap(img.Width, img.Height, PixelFormat.Format32bppArgb);
				using (Graphics g = Graphics.FromImage(bmp))
				{
					// Drawing into a fresh bitmap detaches the result from the stream, which
					// Image.FromStream would otherwise need kept open.
					g.DrawImage(img, new Rectangle(0, 0, img.Width, img.Height));
				}
				return bmp;
			}
		}
		//按扩展名选择保存格式
		private static void Save(Image img, string file)
		{
			string ext = Path.GetExtension(file).ToLower();
			ImageFormat format = ImageFormat.Jpeg;
			if (ext == ".png")
			{
				format = ImageFormat.Png;
			}
			else if (ext == ".gif")
			{
				format = ImageFormat.Gif;
			}
			else if (ext == ".bmp")
			{
				format = ImageFormat.Bmp;
			}
			img.Save(file, format);
		}
	}
}
