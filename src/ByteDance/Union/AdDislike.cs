/*
 * Wraps a Java ad object so C# code can open its dislike dialog and register a dislike listener.
 */
namespace ByteDance.Union
{
    using UnityEngine;
    
    public sealed class AdDislike 
    {
        private readonly AndroidJavaObject ad;
        
        internal AdDislike(AndroidJavaObject ad)
        {
            this.ad = ad;
        }

        public void ShowDislikeDialog()
        {
            ad.Call("showDislikeDialog");
        }
        
        public void SetDislikeInteractionCallback(IDislikeInteractionListener listener)
        {
            // The listener is wrapped in a DislikeInteractionCallback before it is passed to the
            // Java method.
            var callback = new DislikeInteractionCallback(listener);
            ad.Call("setDislikeInteractionCallback", callback);
        }
    }
}
