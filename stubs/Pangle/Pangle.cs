// Stand-in for the Pangle ad SDK's service side (ByteDance.Union; the ad network is not available here): a load calls the listener back with an ad on the next frame, and showing an ad plays it at once (shown, video complete, reward verified, closed); each call prints a line.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ByteDance.Union
{
    public enum AdOrientation { Vertical, Horizontal }
    public enum AdSlotType { Banner, InteractionAd, Splash, CachedSplash, Feed, RewardVideo, FullScreenVideo, DrawFeed }

    public static class SDK
    {
        public static AdNative CreateAdNative() { Debug.Log("[Pangle] SDK.CreateAdNative()"); return new AdNative(); }
        public static void RequestPermissionIfNecessary() { Debug.Log("[Pangle] SDK.RequestPermissionIfNecessary()"); }
    }

    public sealed class AdSlot
    {
        public string CodeId, UserId, RewardName = ""; // the reward's name and amount (the game sets none)
        public int RewardAmount, ImageWidth, ImageHeight;
        public bool SupportDeepLink;
        public AdOrientation Orientation;

        public class Builder
        {
            readonly AdSlot slot = new AdSlot();
            public Builder SetCodeId(string id) { slot.CodeId = id; return this; }
            public Builder SetSupportDeepLink(bool v) { slot.SupportDeepLink = v; return this; }
            public Builder SetImageAcceptedSize(int width, int height) { slot.ImageWidth = width; slot.ImageHeight = height; return this; }
            public Builder SetUserID(string id) { slot.UserId = id; return this; }
            public Builder SetOrientation(AdOrientation o) { slot.Orientation = o; return this; }
            public AdSlot Build() => slot;
        }

        public override string ToString() => "code " + CodeId + ", user " + UserId + ", " + Orientation;
    }

    // The device here calls back only loads, plays and closes (no errors, clicks or dislike answers).
    public interface IRewardVideoAdListener
    {
        void OnRewardVideoAdLoad(RewardVideoAd ad);
        void OnRewardVideoCached();
    }

    public interface IRewardAdInteractionListener
    {
        void OnAdShow();
        void OnAdClose();
        void OnVideoComplete();
        void OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName);
    }

    public interface IDislikeInteractionListener { }

    public sealed class DislikeInteractionCallback
    {
        public DislikeInteractionCallback(IDislikeInteractionListener listener) { }
    }

    public sealed class AdNative
    {
        public void LoadRewardVideoAd(AdSlot slot, IRewardVideoAdListener listener)
        {
            Debug.Log("[Pangle] AdNative.LoadRewardVideoAd(" + slot + ")");
            PangleDevice.Later(() => { listener.OnRewardVideoAdLoad(new RewardVideoAd(slot)); listener.OnRewardVideoCached(); });
        }
    }

    public sealed class RewardVideoAd
    {
        readonly AdSlot slot;
        IRewardAdInteractionListener listener;
        public bool IsDownloaded { get; set; }
        internal RewardVideoAd(AdSlot slot) { this.slot = slot; }

        public void SetRewardAdInteractionListener(IRewardAdInteractionListener listener)
        {
            Debug.Log("[Pangle] RewardVideoAd.SetRewardAdInteractionListener()");
            this.listener = listener;
        }

        // The video plays through at once: shown, completed, reward verified (unless PANGLE_REWARD_VERIFY is 0: the service refuses it), closed.
        public void ShowRewardVideoAd()
        {
            Debug.Log("[Pangle] RewardVideoAd.ShowRewardVideoAd(" + slot + ")");
            if (listener == null) return;
            listener.OnAdShow();
            listener.OnVideoComplete();
            listener.OnRewardVerify(Environment.GetEnvironmentVariable("PANGLE_REWARD_VERIFY") != "0", slot.RewardAmount, slot.RewardName);
            listener.OnAdClose();
        }
    }

    // The template (express) ad that iOS loads; the Android device here gives plain reward ads.
    public sealed class ExpressRewardVideoAd { }

    // The device answers loads on a later frame, as the ad network does.
    class PangleDevice : MonoBehaviour
    {
        static PangleDevice instance;
        readonly List<Action> pending = new List<Action>();

        internal static void Later(Action a)
        {
            if (instance == null)
            {
                var go = new GameObject("[Pangle]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<PangleDevice>();
            }
            instance.pending.Add(a);
        }

        void Update()
        {
            var now = pending.ToArray();
            pending.Clear();
            foreach (var a in now) a();
        }
    }
}
