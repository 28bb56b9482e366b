/*
 * Slides a HUD element between its starting anchored position and a set destination, driven by two
 * signals looked up by name. The signals are registered in Awake, and the start position is
 * captured in Start.
 */
using Common.Signal;
using UnityEngine;

[RequireComponent(typeof(SignalIntegrityHandler))]
public class HudPanelOpenerBehaviour : MonoBehaviour
{
	private SignalIntegrityHandler signalIntegrity;

	[SerializeField]
	private RectTransform displayRoot;

	[SerializeField]
	private string openSignal;

	[SerializeField]
	private string closeSignal;

	[SerializeField]
	private Vector3 destination;

	private Vector3 original;

	/// <summary>
	/// Starts true because the element begins at its original spot. The flag changes only when a
	/// tween completes, so a call made during a running tween is not blocked by it.
	/// </summary>
	private bool opened = true;

	private void Awake()
	{
		Assertion.AssertNotNull(this.displayRoot);
		Assertion.AssertNotEmpty(this.openSignal);
		Assertion.AssertNotEmpty(this.closeSignal);

		this.signalIntegrity = GetComponent<SignalIntegrityHandler>();
		Assertion.AssertNotNull(this.signalIntegrity);

		SetOpenSignal(Game.GameSignals.GetSignal(this.openSignal));
		SetCloseSignal(Game.GameSignals.GetSignal(this.closeSignal));
	}

	private void Start()
	{
		// Captured in Start, after Awake has registered the listeners, so a signal that arrives
		// before Start would tween toward an unset position.
		this.original = this.displayRoot.anchoredPosition3D;
	}

	protected void SetOpenSignal(Signal signal)
	{
		AddSignalListener(signal, this.Open);
	}

	protected void SetCloseSignal(Signal signal)
	{
		AddSignalListener(signal, this.Close);
	}

	public void AddSignalListener(Signal signal, Signal.SignalListener listener)
	{
		signalIntegrity.Add(signal, listener);
	}

	public virtual void Open(ISignalParameters parameters)
	{
		Open();
	}

	public virtual void Close(ISignalParameters parameters)
	{
		Close();
	}

	public virtual void Open()
	{
		if (this.opened)
		{
			return;
		}

		LeanTween.move(this.displayRoot, this.original, 1.0f)
				.setEase(LeanTweenType.easeInQuad)
				.setOnComplete (() => {
					this.opened = true;
				});
	}

	public virtual void Close()
	{
		if (!this.opened)
		{
			return;
		}

		LeanTween.move(this.displayRoot, this.destination, 1.0f)
				.setEase(LeanTweenType.easeInQuad)
				.setOnComplete (() => {
					this.opened = false;
				});
	}
}
