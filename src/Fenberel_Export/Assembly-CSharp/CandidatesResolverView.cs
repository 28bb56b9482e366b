/// <summary>
/// Maps a zero-based index to a candidate (0 first, 1 second, anything else fails an assertion and
/// returns null), and exposes the first as protagonist and the second as antagonist.
/// </summary>
public class CandidatesResolverView : CandidatesResolverViewViewBase {
	public CandidateViewModel GetCandidateByIndex(int index) {
		switch (index) {
		case 0: return CandidatesManager.Candidate1;
		case 1: return CandidatesManager.Candidate2;
		default: Common.Assertion.Assert(false, "Invalid index: " + index); return null;
		}
	}

	public CandidateViewModel ProtagonistCandidate {
		get {
			return CandidatesManager.Candidate1;
		}
	}

	public CandidateViewModel AntagonistCandidate {
		get {
			return CandidatesManager.Candidate2;
		}
	}
}
