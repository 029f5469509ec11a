/*
 * Exposes three read-only flags for normals, fast normals and tangents.
 */
namespace LostPolygon.DynamicWaterSystem {
    public interface IDynamicWaterMeshSettings {
        bool CalculateNormals { get; }
        bool UseFastNormals { get; }
        bool SetTangents { get; }
    }
}
