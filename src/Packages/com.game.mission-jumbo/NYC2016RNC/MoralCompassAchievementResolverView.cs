/*
 * Declares MoralCompassAchievementResolverView; it adds nothing to its view base.
 */
using Common;
using Common.Signal;

public class MoralCompassAchievementResolverView : MoralCompassAchievementResolverViewViewBase
{
}
