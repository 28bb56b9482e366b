/*
 * Plays pooled one-shot particle effects on request. While alive it listens to
 * PLAY_ONE_SHOT_EFFECT, whose parameters give a prefab "Name", a "ParentTransform" and an optional
 * "Offset". Each request takes an instance from effectPool, parents it and places it at the
 * offset. It then starts the instance's TimedRecycle and plays its ParticleSystem. The string
 * constants are effect names callers can pass as "Name".
 */
namespace Game {
using Common;
using UnityEngine;

using Signal = Common.Signal.Signal;
using ISignalParameters = Common.Signal.ISignalParameters;

internal class EffectsManager : MonoBehaviour
{
	[SerializeField]
	private PrefabManager effectPool;

	public const string RAISE_FUNDS_BILLS = "RaiseFundsBills";
	public const string BRIBE_COINS = "BribeCoins";
	public const string GIFT_HEARTS = "GiftHearts";
	public const string MEGAPHONES = "Megaphones";
	public const string FABRICATE_SPEECH = "FabricateSpeech";
	public const string THREATEN_SKULLS = "ThreatenSkulls";
	public const string SETTLE_BILLS = "SettleBills";
	public const string BLOCKADE_SMOKE = "BlockadeSmoke";
	public const string INVESTIGATE_MAGNIFYING = "InvestigateMagnifying";
	public const string PEOPLE_POWER_ENERGY = "PeoplePowerEnergy";
	public const string REPORT_FLASH = "ReportFlash";

	private void Awake()
	{
		Assertion.AssertNotNull(effectPool);

		GameSignals.PLAY_ONE_SHOT_EFFECT.AddListener(PlayOneShot);
	}

	private void OnDestroy()
	{
		GameSignals.PLAY_ONE_SHOT_EFFECT.RemoveListener(PlayOneShot);
	}

	private void PlayOneShot(ISignalParameters parameters)
	{
		string name = parameters.GetParameter("Name") as string;

		Transform parentTransform = parameters.GetParameter("ParentTransform") as Transform;
		Assertion.AssertNotNull(parentTransform);

		GameObject effect = effectPool.Request(name);
		
		// Parenting comes first so that the localPosition below is measured from the parent.
		effect.transform.parent = parentTransform;

		// Without an "Offset" parameter, the effect sits at the parent's origin.
		Vector3 offset = VectorUtils.ZERO;
		if (parameters.HasParameter("Offset"))
		{
			offset = (Vector3)parameters.GetParameter("Offset");
		}
		
		effect.transform.localPosition = offset;
		
		// Every pooled effect prefab must carry both a TimedRecycle and a ParticleSystem.
		TimedRecycle recycler = effect.GetComponent<TimedRecycle>();
		Assertion.AssertNotNull(recycler);
		recycler.Begin();
		
		ParticleSystem particles = effect.GetComponent<ParticleSystem>();
		particles.Play();
	}
}
}
