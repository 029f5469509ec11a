using UnityEngine;

namespace LostPolygon.DynamicWaterSystem {
    /// <summary>
    ///     Interface for objects which have state field defined at runtime.
    /// </summary>
    public interface IDynamicWaterFieldState {
        /// <summary>
        ///     Water level at a given world global point
        /// </summary>
        /// <param name="position">World global point</param>
        /// <returns>Water level at a given world global point</returns>
        float GetWaterLevel(Vector3 position);

        /// <summary>
        ///     Water level at a given world global point
        /// </summary>
        /// <param name="x">World global X</param>
        /// <param name="y">World global Y</param>
        /// <param name="z">World global Z</param>
        /// <returns>Water level at a given world global point</returns>
        float GetWaterLevel(float x, float y, float z);

        /// <summary>
        ///     Water level at a given world global point
        /// </summary>
        /// <param name="x">World global X</param>
        /// <param name="z">World global Z</param>
        /// <returns>Water level at a given world global point</returns>
        float GetWaterLevel(float x, float z);
    }
}
