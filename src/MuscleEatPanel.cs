/*
 * A panel type whose Unity lifecycle methods are empty and add no behaviour.
 */
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class MuscleEatPanel : UIBase<MuscleEatPanel>
{ 
    void Awake()
    {
    }

    void Start()
    {
       
    }

    void Update()
    {
    }
}
