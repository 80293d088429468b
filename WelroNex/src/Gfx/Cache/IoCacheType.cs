/*
 * Lists three kinds of cache content: Bitmap, Text and Object.
 */
using System;

namespace WelroNex.Gfx.Cache{
	public enum IoCacheType{
		Bitmap,
		Text,
		Object
	}
}
