/*
 * Describes the image formats the program can save, each with its GDI+ format, caption and file
 * extensions. The save-dialog filter string and FilterIndexToImageFormat are kept separately and
 * must follow the same order as each other.
 */
using System.Drawing.Imaging;

namespace ScreenSharp.MiscClasses
{
	class ImageFileType
	{
		public static readonly ImageFileType Bitmap = new ImageFileType(ImageFormat.Bmp, "Bitmap", ".bmp");
		public static readonly ImageFileType Jpeg = new ImageFileType(ImageFormat.Jpeg, "Jpeg", ".jpg", ".jpeg");
		public static readonly ImageFileType Png = new ImageFileType(ImageFormat.Png, "Portable Network Graphics", ".png");
		public static readonly ImageFileType Gif = new ImageFileType(ImageFormat.Gif, "Graphics Interchange", ".gif");
		/// <summary>
		/// Order here differs from the SaveFilter order.
		/// </summary>
		public static readonly ImageFileType[] Supported = new[] { Bitmap, Jpeg, Png, Gif };

		public static readonly string SaveFilter = "Bitmap|*.bmp|Portable Network Graphics|*.png|Graphics Interchange|*.gif|JPEG|*.jpg";

		public string[] Extensions { get; private set; }
		public ImageFormat Format { get; private set; }
		public string Caption { get; private set; }

		public ImageFileType(ImageFormat format, string caption, params string[] extensions)
		{
			Format = format;
			Caption = caption;
			Extensions = extensions;
		}

		/// <summary>
		/// Takes the dialog's 1-based filter index: 1 bmp, 2 png, 3 gif, 4 jpg, matching
		/// SaveFilter. Any other value gives Bmp.
		/// </summary>
		public static ImageFormat FilterIndexToImageFormat(int index)
		{
			switch (index)
			{
				case 1: return ImageFormat.Bmp;
				case 2: return ImageFormat.Png;
				case 3: return ImageFormat.Gif;
				case 4: return ImageFormat.Jpeg;
				default: return ImageFormat.Bmp;
			}
		}
	}
}
