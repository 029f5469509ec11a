namespace LostPolygon.DynamicWaterSystem {
    /// <summary>
    ///     Interface for objects which have some state field defined at runtime.
    /// </summary>
    public interface IDynamicWaterSolverFieldState {
        /// <summary>
        ///     Arbitrary value of some field inside water.
        /// </summary>
        /// <param name="x">Local X</param>
        /// <param name="z">Local Z</param>
        /// <returns>Value of field state.</returns>
        float GetFieldValue(float x, float z);
    }
}
