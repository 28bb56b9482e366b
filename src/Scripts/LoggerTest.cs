/*
 * Writes one test message through the shared logger when the object awakes.
 */
using UnityEngine;

using Common.Logger;

namespace Game{
	internal class LoggerTest : MonoBehaviour{
	

		private void Awake()
		{
			Common.Logger.Logger loggerOne = Common.Logger.Logger.GetInstance();
			loggerOne.Log("Test Log");
		}

	}

}
