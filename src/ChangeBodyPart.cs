/*
 * Swaps the image shown in one Spine skeleton slot, either for a named region from the face atlas
 * or for a Unity sprite and material. It does this by cloning the slot's current attachment onto
 * the new image, so the attachment's placement is kept.
 */
using Spine.Unity;
using Spine.Unity.AttachmentTools;
using UnityEngine;

public class ChangeBodyPart : MonoBehaviour
{
    public SpineAtlasAsset mBodyFace;
    public SkeletonGraphic mSkeletonRenderer;

    public void ChangeFace(string _slotName, string roleAtlasName)
    {
        var oldAtlas = mBodyFace.GetAtlas();
        var slot = mSkeletonRenderer.Skeleton.FindSlot(_slotName);
        var oldAttachment = slot.Attachment;
        var newRegion = oldAtlas.FindRegion(roleAtlasName);
        // When the region is not found, the slot is emptied. A wrong name therefore makes the part
        // disappear instead of keeping the old image.
        if (newRegion == null)
        {
            slot.Attachment = null;
            Debug.Log("获取不到想要的插槽");
            return;
        }
        if (oldAttachment != null)
        {
            slot.Attachment = oldAttachment.GetRemappedClone(newRegion, true, false, 0.01f);
        }

    }
    public void ChangeBodyBySprite(string _slotName,Sprite sprite, Material material)
    {
        var slot = mSkeletonRenderer.Skeleton.FindSlot(_slotName);
        var  oldAttachment = slot.Attachment;
        if (oldAttachment != null)
        {
            slot.Attachment =  oldAttachment.GetRemappedClone(sprite, material, true, true, false, true);
        }
    }
    
}
