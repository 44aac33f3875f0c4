/*
 * Converts AdOrientation values to fixed integer codes through a ToAndroid extension method.
 */
namespace ByteDance.Union
{
    using System;

    internal static class AdOrientationAndroid
    {
        /// <summary>
        /// Vertical gives 1 and Horizontal gives 2; any other value throws a NotSupportedException
        /// that names it.
        /// </summary>
        public static int ToAndroid(this AdOrientation orientation)
        {
            switch (orientation)
            {
                case AdOrientation.Vertical:
                    return 1;
                case AdOrientation.Horizontal:
                    return 2;
                default:
                    throw new NotSupportedException(string
                        .Format("Unknown AdOrientation:{0}", orientation));
            }
        }
    }
}
