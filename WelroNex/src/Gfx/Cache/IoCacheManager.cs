/*
 * Keeps a static, process-wide list of IoCacheObject entries next to lookup and add methods. Both
 * checkObject overloads and getObject return null, and addObject returns img without touching
 * BitmapCache.
 */
using System.Drawing;

using System.Collections.Generic;

namespace WelroNex.Gfx.Cache {
	public class IoCacheManager {

		public static List<IoCacheObject> BitmapCache = new List<IoCacheObject>();


		
		public static Bitmap checkObject(string name, string desc, Bitmap img) { return null;}
		
		
		public static Bitmap checkObject(string id, int width, int height) {
			
			return null;
			
		}

		public static Bitmap getObject(string id, int width, int height) {

			return null;

		}

		public static Bitmap addObject(string name, string desc, Bitmap img) {

			return img;

		}

	}

	public class IoCacheObject {

		public int width;
		public int heigth;

		public string name = "undefined";
		public string desc = "undefined";

		public Bitmap obj;

		/// <summary>
		/// width and heigth are not set here and stay 0. name and desc replace the "undefined"
		/// defaults, even when the arguments are null.
		/// </summary>
		public IoCacheObject(string name, string desc, Bitmap obj) {

			this.name = name;
			this.obj = obj;

			this.desc = desc;

		}

		public void dispose() {
		}

	}
}
