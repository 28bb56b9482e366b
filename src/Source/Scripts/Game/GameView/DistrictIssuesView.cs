/*
 * Empty subclass; all behaviour comes from DistrictIssuesViewViewBase.
 */
using UnityEngine;

public class DistrictIssuesView : DistrictIssuesViewViewBase
{      
}
