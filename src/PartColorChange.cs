/*
 * Tints a Spine skeleton once at Start: the whole skeleton gets skeletonColor, then each listed
 * slot gets its own color. Slots not found by name, or a missing skeleton, are skipped.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
public class PartColorChange : MonoBehaviour
{
    public static PartColorChange Instance;
    public Color skeletonColor = Color.white;
    public List<SlotSettings> slotSettings = new List<SlotSettings>();

    void Start()
    {
        ApplySettings();
    }

    void Update()
    {
       
    }

    void ApplySettings()
    {
        var component = GetComponent<ISkeletonComponent>();
        if (component != null)
        {
            var skeleton = component.Skeleton;
            if (skeleton != null)
                skeleton.SetColor(skeletonColor);

            foreach (var setting in slotSettings)
            {
                var slot = skeleton?.FindSlot(setting.slot);
                if (slot != null)
                    slot.SetColor(setting.color);
            }
        }
    }

    /// <summary>
    /// One inspector entry; SpineSlot lets the slot name be picked from the skeleton's slots.
    /// </summary>
    [Serializable]
    public class SlotSettings
    {
        [SpineSlot]
        public string slot = string.Empty;
        public Color color = Color.white;
    }
}
