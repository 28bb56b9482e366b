/*
 * Dispatches game signals from UI events by name. DispatchSignal sends the configured signal with
 * its configured string parameters. DispatchNamedSignal sends any named signal without changing
 * its parameters.
 */
using UnityEngine;
using Common;
using Common.Signal;

namespace Game
{
    public class SignalDispatcher : MonoBehaviour
    {
        [SerializeField]
        public string signalToDispatch;

        [SerializeField]
        private NamedStringMap stringParameters;

        public void DispatchSignal()
        {
            Signal signal = GameSignals.GetSignal(this.signalToDispatch);
            // Signals are fetched by name from GameSignals, so old parameters are cleared before
            // the configured pairs are added.
            signal.ClearParameters();
            foreach (NamedString namedString in this.stringParameters.Items)
            {
                signal.AddParameter(namedString.Name, namedString.Value);
            }
            signal.Dispatch();
        }

        /// <summary>
        /// This does not clear parameters, so the signal goes out with whatever parameters it
        /// already holds.
        /// </summary>
        public void DispatchNamedSignal(string signalName)
        {
            Signal signal = GameSignals.GetSignal(signalName);
            signal.Dispatch();
        }
    }
}
