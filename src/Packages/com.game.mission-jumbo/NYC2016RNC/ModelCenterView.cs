/*
 * Declares ModelCenterView; it adds nothing to its ModelCenterViewViewBase.
 */
using UnityEngine;
using Common;

public class ModelCenterView : ModelCenterViewViewBase
{
}
