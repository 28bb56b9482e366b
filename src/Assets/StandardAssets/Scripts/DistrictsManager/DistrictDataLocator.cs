/// <summary>
/// Where a district's data is found: the district set and the district in it (argument of DistrictsManager's AddDistrict).
/// </summary>
public class DistrictDataLocator {
    public string DistrictSetId { get; set; }
    public string DistrictId { get; set; }
}
