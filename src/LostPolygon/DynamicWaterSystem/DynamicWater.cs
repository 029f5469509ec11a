using System.Collections.Generic;
using UnityEngine;
namespace LostPolygon.DynamicWaterSystem
{
    /// <summary>
    /// A water volume: its trigger BoxCollider marks the volume, Size is that box's x and z extent,
    /// and the surface lies still at this object's height until a splash dips it. Each dip settles
    /// back a share of its depth every second.
    /// </summary>
    [RequireComponent(typeof(BoxCollider))]
    public class DynamicWater : MonoBehaviour, IDynamicWaterFluidVolume
    {
        private class Splash
        {
            public Vector3 Center;
            public float Radius;
            public float Depth;
        }

        public float density = 1000f;
        public float settleRate = 2f;
        private readonly List<Splash> _splashes = new List<Splash>();

        public Vector2 Size
        {
            get
            {
                return new Vector2(Collider.size.x, Collider.size.z);
            }
        }
        public float Density
        {
            get
            {
                return density;
            }
        }
        public BoxCollider Collider
        {
            get
            {
                return GetComponent<BoxCollider>();
            }
        }

        private void Awake()
        {
            Collider.isTrigger = true;
        }

        private void Update()
        {
            foreach (Splash splash in _splashes)
            {
                splash.Depth -= splash.Depth * System.Math.Min(1f, settleRate * Time.deltaTime);
            }
            _splashes.RemoveAll(splash => splash.Depth < 0.0001f);
        }

        /// <summary>
        /// Pushes the surface down by force within radius of center.
        /// </summary>
        public void CreateSplash(Vector3 center, float radius, float force)
        {
            _splashes.Add(new Splash { Center = center, Radius = radius, Depth = force });
        }

        public float GetWaterLevel(float x, float z)
        {
            float level = transform.position.y;
            foreach (Splash splash in _splashes)
            {
                if (Vector3.Distance(new Vector3(x, 0f, z), new Vector3(splash.Center.x, 0f, splash.Center.z)) <= splash.Radius)
                {
                    level -= splash.Depth;
                }
            }
            return level;
        }
        public float GetWaterLevel(Vector3 position)
        {
            return GetWaterLevel(position.x, position.z);
        }
        public float GetWaterLevel(float x, float y, float z)
        {
            return GetWaterLevel(x, z);
        }
    }
}
