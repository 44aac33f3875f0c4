// Stand-in for the Spine runtime and its Unity components (skeletal animation; no art here): a placeholder skeleton whose bones, slots and atlas regions are made on first use by name, keeping the scales, positions, offsets, colours, attachments, skin and animation tracks the game sets.
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Spine
{
    public class Bone
    {
        public readonly string Name;
        public float X, ScaleX = 1, ScaleY = 1;
        public Vector2 bonePosOffset; // the offset the game's runtime adds to the bone's position
        public Bone(string name) { Name = name; }
        public override string ToString() => Name;
    }

    public class Attachment
    {
        public readonly string Name;
        public string RegionName; // the atlas region (image) it shows
        public Attachment(string name, string regionName) { Name = name; RegionName = regionName; }
        public override string ToString() => Name;
    }

    public class Slot
    {
        public readonly string Name;
        public readonly Bone Bone;
        public float R = 1, G = 1, B = 1, A = 1;
        public Attachment Attachment { get; set; }
        internal readonly Attachment setupAttachment;
        public Slot(string name, Bone bone)
        {
            Name = name; Bone = bone;
            Attachment = setupAttachment = new Attachment(name, name);
        }
        public void SetColor(Color c) { R = c.r; G = c.g; B = c.b; A = c.a; }
        public void SetToSetupPose() { R = G = B = A = 1; Attachment = setupAttachment; }
        public override string ToString() => Name;
    }

    public class Skin
    {
        public readonly string Name;
        public Skin(string name) { Name = name; }
        public override string ToString() => Name;
    }

    public class Skeleton
    {
        readonly Dictionary<string, Bone> bones = new Dictionary<string, Bone>();
        readonly Dictionary<string, Slot> slots = new Dictionary<string, Slot>();
        public float R = 1, G = 1, B = 1, A = 1;
        public Skin Skin { get; private set; }

        // The skeleton has a bone for every name the game asks for; a slot sits on the bone of its name.
        public Bone FindBone(string boneName)
        {
            if (string.IsNullOrEmpty(boneName)) return null;
            if (!bones.TryGetValue(boneName, out var b)) bones[boneName] = b = new Bone(boneName);
            return b;
        }

        public Slot FindSlot(string slotName)
        {
            if (string.IsNullOrEmpty(slotName)) return null;
            if (!slots.TryGetValue(slotName, out var s)) slots[slotName] = s = new Slot(slotName, FindBone(slotName));
            return s;
        }

        public void SetSkin(string skinName) { Skin = new Skin(skinName); }
        public void SetColor(Color c) { R = c.r; G = c.g; B = c.b; A = c.a; }

        // Puts the slots back to their setup colour and attachment: those whose name starts with prefix, or all when byPrefix is false.
        public void SetSlotsToSetupPose(bool byPrefix, string prefix)
        {
            foreach (var s in slots.Values)
                if (!byPrefix || s.Name.StartsWith(prefix, StringComparison.Ordinal)) s.SetToSetupPose();
        }
    }

    // (No Spine.Animation class: it would clash with UnityEngine.Animation in the game's files.)
    public class TrackEntry
    {
        public int TrackIndex;
        public string AnimationName;
        public bool Loop;
        public float TrackTime, TimeScale = 1;
        public override string ToString() => AnimationName;
    }

    public class AnimationState
    {
        public float TimeScale = 1;
        public readonly List<TrackEntry> Tracks = new List<TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            while (Tracks.Count <= trackIndex) Tracks.Add(null);
            return Tracks[trackIndex] = new TrackEntry { TrackIndex = trackIndex, AnimationName = animationName, Loop = loop };
        }

        public TrackEntry GetCurrent(int trackIndex) => trackIndex < Tracks.Count ? Tracks[trackIndex] : null;

        public void Update(float delta)
        {
            foreach (var e in Tracks) if (e != null) e.TrackTime += delta * TimeScale * e.TimeScale;
        }
    }

    public class AtlasRegion
    {
        public readonly string name;
        public AtlasRegion(string name) { this.name = name; }
    }

    public class Atlas
    {
        readonly Dictionary<string, AtlasRegion> regions = new Dictionary<string, AtlasRegion>();

        // The placeholder atlas holds a region for every name the game asks for.
        public AtlasRegion FindRegion(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (!regions.TryGetValue(name, out var r)) regions[name] = r = new AtlasRegion(name);
            return r;
        }
    }
}

namespace Spine.Unity
{
    public interface ISkeletonComponent { Skeleton Skeleton { get; } }

    // A UI skeleton: the skeleton and its animation state, advanced every frame.
    public class SkeletonGraphic : MonoBehaviour, ISkeletonComponent
    {
        Skeleton skeleton;
        Spine.AnimationState state;
        public Skeleton Skeleton => skeleton ??= new Skeleton();
        public Spine.AnimationState AnimationState => state ??= new Spine.AnimationState();

        void Update() { state?.Update(Time.deltaTime); }

        // Fades the whole skeleton's alpha, as Graphic.CrossFadeAlpha fades the rendered colour.
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
            => DOTween.Make(this, () => Skeleton.A, a => Skeleton.A = a, alpha, duration, (a, b, f) => a + (b - a) * f)
                .SetEase(Ease.Linear);
    }

    // Marks the child object that follows the bone of its name.
    public class SkeletonUtilityBone : MonoBehaviour
    {
        public string boneName;
    }

    public class SpineAtlasAsset : ScriptableObject
    {
        Atlas atlas;
        public Atlas GetAtlas() => atlas ??= new Atlas();
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpineSlot : Attribute
    {
        public SpineSlot(string startsWith = "", string dataField = "") { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpineSkin : Attribute
    {
        public SpineSkin(string startsWith = "", string dataField = "") { }
    }
}

namespace Spine.Unity.AttachmentTools
{
    public static class AttachmentCloneExtensions
    {
        // A copy of the attachment that shows the given region (or sprite) instead.
        public static Attachment GetRemappedClone(this Attachment o, AtlasRegion atlasRegion, bool cloneMeshAsLinked = true, bool useOriginalRegionSize = false, float scale = 0.01f)
            => new Attachment(o.Name, atlasRegion.name);

        public static Attachment GetRemappedClone(this Attachment o, Sprite sprite, Material sourceMaterial, bool premultiplyAlpha = true, bool cloneMeshAsLinked = true, bool useOriginalRegionSize = false, bool pivotShiftsMeshUVCoords = true)
            => new Attachment(o.Name, sprite.name);
    }
}

// The older home of the attachment tools, which TestScale still imports.
namespace Spine.Unity.Modules.AttachmentTools
{
    static class AttachmentRegionExtensions { }
}
