using System;

namespace WelroNex.Animation.Utils
{
    /// <summary>
    /// Easing helpers; every curve takes percent on a 0-100 scale and scales the result to
    /// maxValue.
    /// </summary>
    public class IoAniUtils
    {
        /// <summary>
        /// Smooth a Float
        /// </summary>
        /// <param name="curVal">Current Value</param>
        /// <param name="setVal">Set Value</param>
        /// <returns></returns>
        public static float smoothMoveF(float curVal, float setVal)
        {
            try
            {
                // Within 0.5 of the target the value snaps to it, so repeated calls settle instead
                // of creeping forever. Example: curVal 10, setVal 20 gives 12, then 13.6, and so
                // on.
                if (curVal < setVal + 0.5 && curVal > setVal - 0.5) { return setVal; }

                if (curVal > setVal)
                {
                    // Each call covers one fifth of the remaining gap, whichever direction it lies
                    // in.
                    return curVal + (setVal - curVal) / 5;
                }
                else if (curVal < setVal)
                {
                    return curVal - (curVal - setVal) / 5;
                }
            }
            catch
            {
                Console.WriteLine("!! x / 0 !!");
            }
            return setVal;
        }

        /// <summary>
        /// Smooth a Float
        /// </summary>
        /// <param name="curVal">Current Value</param>
        /// <param name="setVal">Set Value</param>
        /// <param name="speed">Animation Speed</param>
        /// <returns></returns>
        public static float smoothMoveF(float curVal, float setVal, float speed)
        {
            // The snap window is 0.1 here, tighter than the fixed-speed overload. A speed of 1
            // jumps straight to setVal; below 1 overshoots.
            if (curVal < setVal + 0.1 && curVal > setVal - 0.1) { return setVal; }

            if (curVal > setVal)
            {
                return curVal + (setVal - curVal) / speed;
            }
            else if (curVal < setVal)
            {
                return curVal - (curVal - setVal) / speed;
            }
            return setVal;
        }

        /// <summary>
        /// Erase in And Out Transition For a Size
        /// </summary>
        /// <param name="percent">Completion Percentage</param>
        /// <param name="maxValue">Maximum to scale</param>
        /// <returns></returns>
        public static float eraseInOutSize(float percent, float maxValue)
        {
            // Maps percent 0..100 onto -180..180 degrees, so the cosine peaks at 50 percent.
            // Example: percent 0 gives 1 + cos(-180) = 0, percent 50 gives 2, halved to 1.
            float tmp = (percent - 50) * 3.6f;
            // The curve rises from 0 to maxValue at 50 percent and falls back to 0 at 100, a full
            // up-and-down pulse rather than a one-way ease.
            float cur = 1 + (float)Math.Cos(((tmp / 360) * (2 * (float)Math.PI)));

            if (cur != 0) { cur /= 2; }
            else { cur = 0; }

            return maxValue * cur;
        }

        /// <summary>
        /// Erase in and Out in Reverse
        /// </summary>
        /// <param name="percent">Completion Percentage</param>
        /// <param name="maxValue">Maximum to scale</param>
        /// <returns></returns>
        public static float eraseInOutSizeInvert(float percent, float maxValue)
        {
            // Inverted pulse: maxValue at both ends and 0 at 50 percent.
            float cur = eraseInOutSize(percent, maxValue);
            return maxValue - cur;
        }

        /// <summary>
        /// Erase In Out Transition
        /// </summary>
        /// <param name="percent">Completion Percentage</param>
        /// <param name="maxValue">Maximum to scale</param>
        /// <returns></returns>
        public static float eraseInOut(float percent, float maxValue)
        {
            // Maps percent 0..100 onto -90..90 degrees, so the sine runs -1 to 1. Example: percent
            // 0 gives 0, 50 gives maxValue/2, 100 gives maxValue.
            float tmp = (percent - 50) * 1.8f;
            float cur = 1 + (float)Math.Sin(((tmp / 360) * (2 * (float)Math.PI)));

            if (cur != 0) { cur /= 2; }
            else { cur = 0; }

            return maxValue * cur;
        }

        /// <summary>
        /// Double erase in out
        /// </summary>
        /// <param name="percent">Completion Percentage</param>
        /// <param name="maxValue">Maximum to scale</param>
        /// <returns></returns>
        public static float eraseInOutDouble(float percent, float maxValue)
        {
            // Feeding the eased 0..100 result back through eraseInOut steepens the middle and
            // flattens both ends further.
            float oldVal = eraseInOut(percent, 100);
            return eraseInOut(oldVal, maxValue);
        }

        /// <summary>
        /// Transition with "wobble"
        /// </summary>
        /// <param name="percent">Completion Percentage</param>
        /// <param name="maxValue">Maximum to scale</param>
        /// <param name="bounceOver">How much of the max value to bounce over</param>
        /// <param name="bouncePercent">Precentage to wobble over</param>
        /// <returns></returns>
        public static float bounceInOut(float percent, float maxValue, float bounceOver, float bouncePercent)
        {
            // bounceOver is a fraction of maxValue; the start phase eases toward this negative
            // value, dipping below zero before the main move.
            float bounceEndTo = maxValue * -bounceOver; // to bounce back to
            // The main phase spans from -bounceOver*maxValue to (1+bounceOver)*maxValue,
            // overshooting the target by the same fraction.
            float bounceTo = maxValue * (1 + (bounceOver * 2)); // to hit while waggling
            float retVal = 0;

            // bouncePercent is a fraction (0..0.5); with 0.5 or more the middle phase divides by
            // zero or a negative span.
            if (percent < bouncePercent * 100)
            {
                //  initial wag
                retVal = eraseInOut((percent) * (1 / bouncePercent), bounceEndTo);

            }
            else if (percent > 100 - (bouncePercent * 100) - 1)
            {
                //  end wag
                retVal = eraseInOut((percent - (100 - (bouncePercent * 100))) * (1 / bouncePercent), bounceEndTo) + (maxValue * (1 + (bounceOver)));

            }
            else
            {
                //  main movement
                retVal = eraseInOut((percent - (bouncePercent * 100)) * (1 / (1 - (bouncePercent * 2))), bounceTo) - (maxValue * bounceOver);

            }

            // Example: maxValue 100, bounceOver 0.1, bouncePercent 0.1 gives a dip to -10 by
            // percent 10, then 110 near percent 90, then a return toward 100.
            return retVal;
        }

        /// <summary>
        /// bounceInOut() but in reverse
        /// </summary>
        /// <param name="percent">Completion Percentage</param>
        /// <param name="maxValue">Maximum to scale</param>
        /// <param name="bounceOver">How much of the max value to bounce over</param>
        /// <param name="bouncePercent">Precentage to wobble over</param>
        /// <returns></returns>
        public static float bounceInOutInvert(float percent, float maxValue, float bounceOver, float bouncePercent)
        {
            // Mirrors the bounce about maxValue, so it starts near maxValue and ends near 0.
            float cur = bounceInOut(percent, maxValue, bounceOver, bouncePercent);
            return maxValue - cur;
        }
    }
}
