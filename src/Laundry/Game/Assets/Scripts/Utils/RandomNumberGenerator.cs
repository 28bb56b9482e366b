/*
 * Wraps Unity's global random generator, seeding it from a fresh GUID in Awake and shifting range
 * results by a modifier read from game variables.
 */
using System;
using UnityEngine;
using Common;

namespace Game
{
    public class RandomNumberGenerator : MonoBehaviour, IRandomNumberGenerator
    {
        [SerializeField]
        private int seed = 0;

        private int modifier;

        #region Unity Lifecycle

        private void Awake()
        {
            // The seed is the hash of a new GUID string, so each run gets a different seed and the
            // serialized value is replaced.
            seed = Guid.NewGuid().ToString().GetHashCode();
            UnityEngine.Random.seed = seed;
            modifier = GameVariablesQuery.GetInt("RandomNumberGeneratorModifier");
        }

        #endregion

        #region IRandomNumberGenerator Interface

        public float Range(float min, float max)
        {
            float value = UnityEngine.Random.Range(min, max);
            // Adding the modifier and then clamping keeps the result inside [min, max].
            return Mathf.Clamp(value + modifier, min, max);
        }

        public int Range(int min, int max)
        {
            int value = UnityEngine.Random.Range(min, max);
            // Unity's int Range excludes max, but the clamp includes it. Range(0, 10) with
            // modifier 2 turns a roll of 9 into 11, which is clamped to 10.
            return Mathf.Clamp(value + modifier, min, max);
        }

        public float Value
        {
            // Value is not shifted by the modifier.
            get { return UnityEngine.Random.value; }
        }

        #endregion
    }
}
