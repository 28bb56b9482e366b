/*
 * Declares ModelCenterResolver; it adds nothing to its ModelCenterResolverViewBase.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;

public class ModelCenterResolver : ModelCenterResolverViewBase
{
}
