/*
 * Tracks which water volume this object's collider is inside and forwards water-level queries to
 * it. Entering a trigger tagged DynamicWater stores that object's DynamicWater component; leaving
 * clears it only when the exited collider is the stored volume's Collider. While no volume is
 * stored, every query returns negative infinity.
 */
using UnityEngine;
namespace LostPolygon.DynamicWaterSystem
{
    [RequireComponent(typeof(Collider))]
    public class WaterDetector : MonoBehaviour, IDynamicWaterFieldState
    {
        private IDynamicWaterFluidVolume _water;
        public IDynamicWaterFluidVolume Water
        {
            get
            {
                return _water;
            }
        }
        public float GetWaterLevel(Vector3 position)
        {
            if (_water != null)
            {
                return _water.GetWaterLevel(position);
            }
            // Negative infinity stands for no water, so any height lies above it.
            return float.NegativeInfinity;
        }
        public float GetWaterLevel(float x, float y, float z)
        {
            if (_water != null)
            {
                return _water.GetWaterLevel(x, y, z);
            }
            return float.NegativeInfinity;
        }
        public float GetWaterLevel(float x, float z)
        {
            if (_water != null)
            {
                return _water.GetWaterLevel(x, z);
            }
            return float.NegativeInfinity;
        }
        private void OnTriggerEnter(Collider otherCollider)
        {
            if (otherCollider.CompareTag("DynamicWater"))
            {
                _water = otherCollider.gameObject.GetComponent<DynamicWater>();
            }
        }
        private void OnTriggerExit(Collider otherCollider)
        {
            // Checking against _water.Collider stops the exit from an older, replaced volume from
            // clearing the current one.
            if (_water != null && otherCollider.CompareTag("DynamicWater") && otherCollider == _water.Collider)
            {
                _water = null;
            }
        }
    }
}
