using UnityEngine;

namespace LostPolygon.DynamicWaterSystem
{
    /// <summary>
    ///     Interface for objects which represent Dynamic Water fluid volume.
    /// </summary>
    public interface IDynamicWaterFluidVolume : IDynamicWaterFieldState
    {
        /// <summary>
        /// The lowercase name lets a MonoBehaviour's own transform property satisfy this member.
        /// </summary>
        Transform transform { get; }
        Vector2 Size { get; }
        float Density { get; }
        BoxCollider Collider { get; }
        void CreateSplash(Vector3 center, float radius, float force);
    }
}
