/// <summary>
/// The staff chosen for one slot during setup (argument of StaffSelection's SetSelectedStaff and ChangeSelectedStaff).
/// </summary>
public class SelectedStaffData {
    public int Index { get; set; }
    public StaffType StaffType { get; set; }
    public string Name { get; set; }
    public string CharacterAvatar { get; set; }
    public string AbilityDescription { get; set; }
    public int Salary { get; set; }
    public string MoveSoundSignal { get; set; }
    public string ResponseSoundSignal { get; set; }
}
