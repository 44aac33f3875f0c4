using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(PolygonCollider2D))]
public class UIPolygon : Image
{
    protected UIPolygon()
    {
        useLegacyMeshGeneration = true;
    }

    private PolygonCollider2D _polygon;

    private PolygonCollider2D polygon
    {
        get
        {
            if (_polygon == null)
                _polygon = GetComponent<PolygonCollider2D>();
            return _polygon;
        }
    }

    protected override void OnPopulateMesh(VertexHelper vh)
    {
        vh.Clear();
    }

    public override bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
    {
        // On a screen-space overlay canvas there is no event camera and screen points are world points.
        return polygon.OverlapPoint(eventCamera != null ? (Vector2)eventCamera.ScreenToWorldPoint(screenPoint) : screenPoint);
    }
}
