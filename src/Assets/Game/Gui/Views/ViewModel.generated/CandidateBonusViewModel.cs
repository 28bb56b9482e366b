/*
 * Wraps one candidate bonus for the GUI as four observable string properties (Id, Type,
 * DisplayTextId, MatchId), a list of key/value parameter view models and plain back-references to
 * parent view models. The Data property links a game-side bonus object whose Id must equal this
 * view model's Id. Parameter lookups scan the list by key, and the typed getters parse the found
 * string. Write and Read carry the four strings every time, and carry Parameters only when the
 * stream is in deep mode. Whenever parameters are added, the collection handler points each new
 * one back at this bonus.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Game;

public class CandidateBonusViewModel : CandidateBonusViewModelBase
{
	/// <summary>
	/// Backing object for Data. It stays null until Data is set, and the getter asserts if it is
	/// read before then.
	/// </summary>
	private Game.CandidateBonusData data;
	private CandidateViewModel _ParentCandidate;
	private DistrictViewModel _ParentDistrict;
	private StaffViewModel _ParentStaff;
	private CandidatesManagerViewModel _ParentCandidatesManager;

	public CandidateBonusViewModel(CandidateBonusControllerBase controller, bool initialize = true) : base(controller, initialize)
	{
	}

	public CandidateBonusViewModel()
	{
	}
	public Game.CandidateBonusData Data
	{
		get
		{
			Assertion.AssertNotNull(data);
			Assertion.Assert(data.Id.Equals(Id));
			return data;
		}
		// The Id check runs after the assignment, so set Id before Data, or the assertion fails on
		// a mismatch even though the value is already stored.
		set
		{
			Assertion.AssertNotNull(value);
			data = value;
			Assertion.Assert(data.Id.Equals(Id));
		}
	}

	/// <summary>
	/// Linear scan with ordinal, case-sensitive string equality. When keys repeat, the first match
	/// wins. Returns null when no parameter has the key.
	/// </summary>
	public ParameterViewModel FindParameter(string key)
	{
		for (int i = 0; i < Parameters.Count; i++)
		{
			var n = Parameters[i];
			if (n.Key.Equals(key))
			{
				return n;
			}
		}
		return null;
	}

	public string GetParameter(string key)
	{
		for (int i = 0; i < Parameters.Count; i++)
		{
			var n = Parameters[i];
			if (n.Key.Equals(key))
			{
				return n.Value;
			}
		}
		return null;
	}

	/// <summary>
	/// A missing key and an empty value are treated alike: both assert and return NaN. The
	/// invariant culture makes "2.5" parse as 2.5 whatever the device locale is.
	/// </summary>
	public float GetParameterAsFloat(string key)
	{
		var value = GetParameter(key);
		if (!string.IsNullOrEmpty(value))
		{
			return float.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
		}
		Assertion.Assert(false, string.Format("Can't find parameter with key \"{0}\".", key));
		return float.NaN;
	}

	/// <summary>
	/// On a missing or empty value this asserts and returns 0, and the caller cannot tell that
	/// apart from a stored "0".
	/// </summary>
	public int GetParameterAsInt(string key)
	{
		var value = GetParameter(key);
		if (!string.IsNullOrEmpty(value))
		{
			return int.Parse(value);
		}
		Assertion.Assert(false, string.Format("Can't find parameter with key \"{0}\".", key));
		return 0;
	}

#region Properties
	public virtual P<string> IdProperty { get { return _IdProperty; } }
	public virtual string Id
	{
		get
		{
			return _IdProperty.Value;
		}
		set
		{
			_IdProperty.Value = value;
		}
	}

	public virtual P<string> TypeProperty { get { return _TypeProperty; } }
	public virtual string Type
	{
		get
		{
			return _TypeProperty.Value;
		}
		set
		{
			_TypeProperty.Value = value;
		}
	}

	public virtual P<string> DisplayTextIdProperty { get { return _DisplayTextIdProperty; } }
	public virtual string DisplayTextId
	{
		get
		{
			return _DisplayTextIdProperty.Value;
		}
		set
		{
			_DisplayTextIdProperty.Value = value;
		}
	}

	public virtual P<string> MatchIdProperty { get { return _MatchIdProperty; } }
	public virtual string MatchId
	{
		get
		{
			return _MatchIdProperty.Value;
		}
		set
		{
			_MatchIdProperty.Value = value;
		}
	}

	public virtual ModelCollection<ParameterViewModel> Parameters { get { return _ParametersProperty; } }
	public virtual ModelCollection<string> Collection { get { return _CollectionProperty; } }
	/// <summary>
	/// The parent links are plain fields, not observable properties. Write and Read do not include
	/// them.
	/// </summary>
	public virtual CandidateViewModel ParentCandidate
	{
		get
		{
			return _ParentCandidate;
		}
		set
		{
			_ParentCandidate = value;
		}
	}
	public virtual DistrictViewModel ParentDistrict
	{
		get
		{
			return _ParentDistrict;
		}
		set
		{
			_ParentDistrict = value;
		}
	}
	public virtual StaffViewModel ParentStaff
	{
		get
		{
			return _ParentStaff;
		}
		set
		{
			_ParentStaff = value;
		}
	}
	public virtual CandidatesManagerViewModel ParentCandidatesManager
	{
		get
		{
			return _ParentCandidatesManager;
		}
		set
		{
			_ParentCandidatesManager = value;
		}
	}
#endregion

	protected override void WireCommands(Controller controller)
	{
	}

	public override void Write(ISerializerStream stream)
	{
		base.Write(stream);

		stream.SerializeString("Id", Id);
		stream.SerializeString("Type", Type);
		stream.SerializeString("DisplayTextId", DisplayTextId);
		stream.SerializeString("MatchId", MatchId);
		// Shallow writes leave Parameters out entirely, so the reader must use the same
		// DeepSerialize setting.
		if (stream.DeepSerialize)
		{
			stream.SerializeArray("Parameters", Parameters);
		}
	}

	public override void Read(ISerializerStream stream)
	{
		base.Read(stream);

		Id = stream.DeserializeString("Id");
		Type = stream.DeserializeString("Type");
		DisplayTextId = stream.DeserializeString("DisplayTextId");
		MatchId = stream.DeserializeString("MatchId");
		// In shallow mode the existing Parameters list is kept untouched rather than cleared.
		if (stream.DeepSerialize)
		{
			Parameters.Clear();
			Parameters.AddRange(stream.DeserializeObjectArray<ParameterViewModel>("Parameters"));
		}
	}

	public override void Unbind()
	{
		base.Unbind();

		// Detaches the handler so that later changes to the collection no longer set parent links
		// on new items.
		_ParametersProperty.CollectionChanged -= ParametersCollectionChanged;
	}

	protected override void FillProperties(List<ViewModelPropertyInfo> list)
	{
		base.FillProperties(list);
		list.Add(new ViewModelPropertyInfo(_IdProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_TypeProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_DisplayTextIdProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_MatchIdProperty, false, false, false, false));
		list.Add(new ViewModelPropertyInfo(_ParametersProperty, true, true, false, false));
		list.Add(new ViewModelPropertyInfo(_CollectionProperty, false, true, false, false));
	}

	protected override void FillCommands(List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
	}

	protected override void ParametersCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
	{
		// OfType skips any added item that is not a ParameterViewModel. Items that are removed
		// keep their ParentCandidateBonus reference.
		foreach (var item in args.NewItems.OfType<ParameterViewModel>())
		{
			item.ParentCandidateBonus = this;
		}
	}
}
