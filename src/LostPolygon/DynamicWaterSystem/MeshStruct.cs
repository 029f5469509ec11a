using UnityEngine;

namespace LostPolygon.DynamicWaterSystem {
    /// <summary>
    ///     Stores data for single mesh.
    /// </summary>
    internal struct MeshStruct {
        /// <summary>
        /// Copying this struct shares the arrays, so element edits show in both copies.
        /// </summary>
        public int[] Triangles;
        public Vector3[] Vertices;
        public Vector3[] Normals;
        public Vector4[] Tangents;
        public Vector2[] UV;
        public Color32[] Colors32;
    }
}
