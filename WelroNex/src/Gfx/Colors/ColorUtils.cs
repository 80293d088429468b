using System;
using System.Drawing;

namespace WelroNex.Gfx.Colors
{
    /// <summary>
    /// A Hue Saturation Luminance Color
    /// </summary>
    public class HSL
    {
        /// <summary>
        /// Hue is kept in degrees [0,360); saturation and luminance in [0,1].
        /// </summary>
        private float h;
        private float s;
        private float l;
        /// <summary>
        /// Hue (0-360)
        /// </summary>
        public float Hue
        {
            get
            {
                return h;
            }
            set
            {
                //This property must be between [0,360)
                //it wraps around
                h = (value % 360 + 360) % 360;

            }
        }
        /// <summary>
        /// Saturation (0-1)
        /// </summary>
        public float Saturation
        {
            get
            {
                return s;
            }
            set
            {
                //This property must be between [0,1]
                s = Math.Max(Math.Min(1, value), 0);
            }
        }
        /// <summary>
        /// Luminance (0-1)
        /// </summary>
        public float Luminance
        {
            get
            {
                return l;
            }
            set
            {
                l = Math.Max(Math.Min(1, value), 0);
            }
        }

        /// <summary>
        /// Create a new HSL
        /// </summary>
        private HSL()
        {

        }
        /// <summary>
        /// Create a new Hue Saturation Luminance Color
        /// </summary>
        /// <param name="hue">Use HSL.Hue to set</param>
        /// <param name="saturation">Use HSL.Saturation to set</param>
        /// <param name="luminance">Use HSL.Luminance to set</param>
        public HSL(float hue, float saturation, float luminance)
        {
            Hue = hue;
            Saturation = saturation;
            Luminance = luminance;
        }

        /// <summary>
        /// Color
        /// </summary>
        public Color RGB
        {
            get
            {
                double r = 0, g = 0, b = 0;
                // Zero luminance is black whatever the hue or saturation.
                if (l == 0)
                {
                    r = g = b = 0;
                }
                else
                {
                    // Zero saturation gives a grey with all channels equal to luminance.
                    if (s == 0)
                    {
                        r = g = b = l;
                    }
                    else
                    {
                        double temp2;
                        if (l <= 0.5)
                        {
                            // temp2 is the channel maximum; below half luminance it grows with l,
                            // above it approaches 1.
                            temp2 = l * (1.0 + s);
                        }
                        else
                        {
                            temp2 = l + s - l * s;
                        }



                        // temp1 is the channel minimum, mirrored about l from temp2.
                        double temp1 = 2.0 * l - temp2;

                        double t3, tr, tg, tb;
                        // Each channel samples the same hue curve offset by a third of the circle:
                        // red +120 degrees, blue -120.
                        tr = h / 360.0 + (1.0 / 3.0);
                        tg = h / 360.0;
                        tb = h / 360.0 - (1.0 / 3.0);

                        double[] t3s = { tr, tg, tb };
                        double[] colors = { 0, 0, 0 };

                        for (int i = 0; i < 3; i++)
                        {
                            t3 = t3s[i];

                            // Offsets are wrapped back into [0,1] before the piecewise lookup.
                            if (t3 < 0) t3 += 1.0;
                            if (t3 > 1) t3 -= 1.0;

                            // Rising ramp for the first sixth, plateau to one half, falling ramp
                            // to two thirds, floor after that.
                            if (6.0 * t3 < 1)
                                colors[i] = temp1 + (temp2 - temp1) * t3 * 6.0;
                            else if (2.0 * t3 < 1)
                                colors[i] = temp2;
                            else if (3.0 * t3 < 2)
                                colors[i] = (temp1 + (temp2 - temp1) * ((2.0 / 3.0) - t3) * 6.0);
                            else
                                colors[i] = temp1;
                        }

                        r = colors[0]; g = colors[1]; b = colors[2];
                    }
                }

                // Channels are truncated, not rounded, so 0.999 maps to 254.
                return Color.FromArgb((int)(255.0 * r), (int)(255.0 * g), (int)(255.0 * b));
            }
        }

        /// <summary>
        /// Hue-to-channel helper using degrees instead of fractions; the RGB property computes
        /// channels itself.
        /// </summary>
        private static byte toRGB(float rm1, float rm2, float rh)
        {
            if (rh > 360.0f)
            {
                rh -= 360.0f;
            }
            else if (rh < 0.0f)
            {
                rh += 360.0f;
            }

            if (rh < 60.0f)
                rm1 = rm1 + (rm2 - rm1) * rh / 60.0f;
            else if (rh < 180.0f)
                rm1 = rm2;
            else if (rh < 240.0f)
                rm1 = rm1 + (rm2 - rm1) * (240.0f - rh) / 60.0f;

            return (byte)(rm1 * 255);
        }


        /// <summary>
        /// Convert from RGB (0-255) to an HSL Object
        /// </summary>
        /// <param name="red">Red</param>
        /// <param name="green">Green</param>
        /// <param name="blue">Blue</param>
        /// <returns></returns>
        public static HSL FromRGB(byte red, byte green, byte blue)
        {
            return HSL.FromRGB(Color.FromArgb(red, green, blue));
        }

        /// <summary>
        /// Convert from RGB to an HSL Object
        /// This uses a Color Object
        /// </summary>
        /// <returns></returns>
        public static HSL FromRGB(Color c)
        {

            // GetBrightness is the HSL lightness of the colour, so it fits Luminance directly.
            // Alpha is dropped.
            return new HSL(c.GetHue(), c.GetSaturation(), c.GetBrightness());
        }
    }

    public class ColorUtils
    {
        /// <summary>
        /// Recolor a Color by its Hue.
        /// </summary>
        /// <param name="c">Color to Recolor</param>
        /// <param name="power">Power to Use to Recolor</param>
        /// <returns>Returns a new color.</returns>
        public static Color recolorH(Color c, float power)
        {
            HSL old = HSL.FromRGB(c);

            // Multiplying hue wraps through the setter. Example: hue 200 times 2 gives 400, stored
            // as 40.
            old.Hue = old.Hue * power;

            return old.RGB;
        }
        /// <summary>
        /// Recolor a Color by its Saturation.
        /// </summary>
        /// <param name="c">Color to Recolor</param>
        /// <param name="power">Power to Use to Recolor</param>
        /// <returns>Returns a new color.</returns>
        public static Color recolorS(Color c, float power)
        {
            HSL old = HSL.FromRGB(c);

            // Results above 1 are clamped, so a power over 1 can only saturate up to full.
            old.Saturation = old.Saturation * power;

            return old.RGB;
        }
        /// <summary>
        /// Recolor a Color by its Luminance.
        /// </summary>
        /// <param name="c">Color to Recolor</param>
        /// <param name="power">Power to Use to Recolor</param>
        /// <returns>Returns a new color.</returns>
        public static Color recolorL(Color c, float power)
        {
            HSL old = HSL.FromRGB(c);

            // A power of 0 always yields black, whatever the input.
            old.Luminance = old.Luminance * power;

            return old.RGB;
        }
    }
}
