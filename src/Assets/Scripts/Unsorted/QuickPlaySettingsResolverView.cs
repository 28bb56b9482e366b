/*
 * Declares a view over its base class whose only member is an empty public constructor.
 */
using UnityEngine;
using Game;
using Common.Query;
using Common.Signal;

public class QuickPlaySettingsResolverView : QuickPlaySettingsResolverViewViewBase
{

	public QuickPlaySettingsResolverView()
	{
	}
}
