/*
 * Maps each AdSlotType to a fixed integer code through ToAndroid and throws for values it does not
 * list.
 */
namespace ByteDance.Union
{
    using System;

    internal static class AdSlotTypeAndroid
    {
        public static int ToAndroid(this AdSlotType type)
        {
            switch (type)
            {
                case AdSlotType.Banner:
                    return 1;
                case AdSlotType.InteractionAd:
                    return 2;
                case AdSlotType.Splash:
                    return 3;
                case AdSlotType.CachedSplash:
                    return 4;
                case AdSlotType.Feed:
                    return 5;
                // No slot type maps to 6, so the codes jump from 5 to 7; each code is fixed per
                // type and does not follow enum position.
                case AdSlotType.RewardVideo:
                    return 7;
                case AdSlotType.FullScreenVideo:
                    return 8;
                case AdSlotType.DrawFeed:
                    return 9;
                default:
                    // The message includes the unmapped value.
                    throw new System.NotSupportedException(string
                        .Format("Unknown AdSlotType: {0}",
                            type));
            }
        }
    }
}
