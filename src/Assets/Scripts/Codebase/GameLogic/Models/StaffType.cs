/// <summary>
/// The kind of a staff member. The candidate is listed among its own staff with the type Candidate;
/// the other names are the ones older code uses for it.
/// </summary>
public enum StaffType {
    Candidate = 0,
    Accountant = 1,
    Security = 2,
    Thug = 3,
    Agent = 4,
    Lawyer = 5,
    Courier = 6,
    Reporter = 7,
    Activist = 8,
    Preacher = 9,

    // The candidate
    CANDIDATE = Candidate,
    CHARACTER = Candidate,
    Character = Candidate,
    Self = Candidate,
    None = Candidate,
    Null = Candidate,
    UNSPECIFIED = Candidate,
    REGULAR = Candidate
}
