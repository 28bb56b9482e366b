/*
 * Turns authored event data into per-candidate event entries and runs their life cycle. Initialize
 * builds entry and choice models from the event data center, Reset rebuilds the per-candidate
 * bookkeeping, OpenRandomEvent picks an event for a candidate, and ExecuteChoice applies the
 * chosen choice. Picking an event is handed to an EventResolver, choice checks and effects to the
 * static EventActionCenter, and preselection actions to the non-choice action center. State shared
 * between calls lives on the EventsSystemViewModel: CurrentCandidate, CurrentEvent,
 * CurrentEventInstance, OpenedEvent with its target district, and the per-candidate day lists.
 * Initialize must run before the other methods, because it creates the resolver and action centers
 * they use.
 */
using System;
using System.Collections.Generic;
using Game;
using UnityEngine;

public class EventsSystemController : EventsSystemControllerBase
{
    /// <summary>
    /// Static so the static label and icon helpers at the end can reach it. It is reassigned on
    /// every Initialize call, so those helpers need Initialize to have run at least once.
    /// </summary>
    private static Game.EventActionCenter ACTION_CENTER;
    /// <summary>
    /// Created only on the first Initialize, while dataCenter is still null, and also handed to the
    /// resolver's constructor, so both share one instance.
    /// </summary>
    private static Game.EventNonChoiceActionCenter NON_CHOICE_ACTION_CENTER;
    /// <summary>
    /// Name of the game variable that holds the event id opened in testing mode.
    /// </summary>
    private const string EVENT_TO_TEST = "EventToTest";
    private static BoolGameVariable eventTestingEnabled = new BoolGameVariable("EventTestingEnabled");
    
    [Inject]
    public EventEntryController entryController
    {
        get;
        set;
    }
    
    [Inject]
    public EventChoiceController choiceController
    {
        get;
        set;
    }
    
    [Inject]
    public EventInstanceController eventInstanceController
    {
        get;
        set;
    }
    
    [Inject]
    public EventCandidateInfoController candidateInfoController
    {
        get;
        set;
    }
    
    [Inject]
    public DistrictController districtController
    {
        get;
        set;
    }
    
    [Inject]
    public CandidateController candidateController
    {
        get;
        set;
    }
    
    [Inject]
    public NotificationCenterController notificationCenterController
    {
        get;
        set;
    }
    
    [Inject]
    public OpponentEventNotificationController opponentEventNotificationController
    {
        get;
        set;
    }
    
    [Inject]
    public PatronController patronController
    {
        get;
        set;
    }
    
    private EventDataCenter dataCenter;
    private Dictionary<Type, object> injectionMap;
    private EventChoiceAiSelection aiChoiceSelection;
    private IRandomNumberGenerator randomGenerator;
    private EventResolver eventResolver;
    /// <summary>
    /// Starting draw weight for every candidate's info on an entry; the per-candidate Reset helper
    /// writes the same value, 4.
    /// </summary>
    public const float STARTING_WEIGHT = 4f;
    private bool firstEventDone;
    /// <summary>
    /// When true, OpenEvent asks the resolver for FindSuitableDistrictWhereStaffAre instead of
    /// FindSuitableDistrict.
    /// </summary>
    private BoolGameVariable resolveOnlyToWhereStaffAre = new BoolGameVariable("ResolveOnlyToWhereStaffAre");
    private ValidationReport validationReport = new ValidationReport();
    
    public override void InitializeEventsSystem(EventsSystemViewModel eventsSystem)
    {
    }
    
    /// <summary>
    /// The data center, non-choice action center and resolver are created once, guarded by the null
    /// check, while the action center and AI selection are rebuilt on each call. Only enabled
    /// events get entries. Each goes into ForcedEntries when ForceOpenWhenConditionsApply is set
    /// and into Entries otherwise. No per-candidate info is created here; Reset fills it in.
    /// </summary>
    public override void Initialize(EventsSystemViewModel eventsSystem)
    {
        randomGenerator = Container.Resolve<IRandomNumberGenerator>();
        if (dataCenter == null)
        {
            dataCenter = Container.Resolve<EventDataCenter>();
            Assertion.AssertNotNull(dataCenter);
            eventsSystem.DataCenter = dataCenter;
            NON_CHOICE_ACTION_CENTER = new EventNonChoiceActionCenter(dataCenter, Container);
            eventResolver = new EventResolver(dataCenter, randomGenerator, eventInstanceController, eventsSystem.ModelCenter.CandidatesManager, NON_CHOICE_ACTION_CENTER);
        }
        // Controllers the action center can pass to its actions, keyed by their type.
        Dictionary<Type, object> dictionary = new Dictionary<Type, object>();
        dictionary[typeof(DistrictController)] = districtController;
        dictionary[typeof(CandidateController)] = candidateController;
        dictionary[typeof(NotificationCenterController)] = notificationCenterController;
        dictionary[typeof(PatronController)] = patronController;
        ACTION_CENTER = new EventActionCenter(dataCenter, Container, dictionary);
        ACTION_CENTER.PrepareActions();
        aiChoiceSelection = new EventChoiceAiSelection(randomGenerator);
        int count = dataCenter.Entries.Count;
        for (int i = 0; i < count; i++)
        {
            EventData eventData = dataCenter.Entries[i];
            if (eventData.Enabled)
            {
                EventEntryViewModel eventEntryViewModel = CreateEntry(eventsSystem, eventData);
                if (eventData.ForceOpenWhenConditionsApply)
                {
                    eventsSystem.ForcedEntries.Add(eventEntryViewModel);
                }
                else
                {
                    eventsSystem.Entries.Add(eventEntryViewModel);
                }
            }
        }
    }
    
    /// <summary>
    /// Copies the authored fields into a new entry model and adds one choice model per choice, in
    /// data order. The id is stored trimmed, so an id written as " E1 " in the data becomes "E1".
    /// </summary>
    private EventEntryViewModel CreateEntry(EventsSystemViewModel system, EventData data)
    {
        EventEntryViewModel eventEntryViewModel = entryController.CreateEventEntry();
        eventEntryViewModel.Data = data;
        eventEntryViewModel.EventId = data.EventId.Trim();
        eventEntryViewModel.Type = data.Type;
        eventEntryViewModel.GroupId = data.GroupId;
        eventEntryViewModel.RendererId = data.RendererId;
        eventEntryViewModel.Text = data.Text;
        eventEntryViewModel.Image = data.Image;
        eventEntryViewModel.Repeating = data.Repeating;
        for (int i = 0; i < data.ChoiceCount; i++)
        {
            EventChoiceData choiceData = data.GetChoiceAt(i);
            eventEntryViewModel.Choices.Add(CreateChoice(choiceData));
        }
        return eventEntryViewModel;
    }
    
    /// <summary>
    /// Drops any event that was opened but not answered. It then rebuilds the per-candidate day
    /// lists and gives every normal and forced entry one fresh info model per candidate before
    /// resetting the resolver. The entry lists must already exist from Initialize. With no
    /// candidates, every entry ends up with an empty Candidates list.
    /// </summary>
    public override void Reset(EventsSystemViewModel system)
    {
        system.OpenedEvent = null;
        system.OpenedEventTargetDistrict = null;
        ResetCandidateProcessedEvents(system);
        for (int i = 0; i < system.Entries.Count; i++)
        {
            EventEntryViewModel entry = system.Entries[i];
            RepopulateCandidateInfoModels(system, entry);
        }
        for (int j = 0; j < system.ForcedEntries.Count; j++)
        {
            EventEntryViewModel entry2 = system.ForcedEntries[j];
            RepopulateCandidateInfoModels(system, entry2);
        }
        if (this.eventResolver != null)
        {
            this.eventResolver.Reset();
        }
    }
    
    /// <summary>
    /// Replaces the day lists with one empty record per current candidate, so the once-per-day
    /// check in OpenRandomEvent starts fresh.
    /// </summary>
    private void ResetCandidateProcessedEvents(EventsSystemViewModel system)
    {
        while (system.CandidateProcessedList.Count > 0)
        {
            system.CandidateProcessedList.RemoveAt(0);
        }
        CandidatesManagerViewModel candidatesManager = system.ModelCenter.CandidatesManager;
        for (int i = 0; i < candidatesManager.Candidates.Count; i++)
        {
            CandidateProcessedEventViewModel candidateProcessedEventViewModel = this.CandidateProcessedEventController.CreateCandidateProcessedEvent();
            candidateProcessedEventViewModel.CandidateId = candidatesManager.Candidates[i].Identifier;
            candidateProcessedEventViewModel.DayNumbers.Clear();
            system.CandidateProcessedList.Add(candidateProcessedEventViewModel);
        }
    }
    
    /// <summary>
    /// Removes the entry's old info models, then adds one fresh model per candidate in the
    /// candidate manager's order.
    /// </summary>
    private void RepopulateCandidateInfoModels(EventsSystemViewModel system, EventEntryViewModel entry)
    {
        EventData data = entry.Data;
        ClearCandidateInfoModels(entry);
        CandidatesManagerViewModel candidatesManager = system.ModelCenter.CandidatesManager;
        for (int i = 0; i < candidatesManager.Candidates.Count; i++)
        {
            EventCandidateInfoViewModel eventCandidateInfoViewModel = candidateInfoController.CreateEventCandidateInfo();
            Reset(eventCandidateInfoViewModel, candidatesManager.Candidates[i].Identifier, data);
            entry.Candidates.Add(eventCandidateInfoViewModel);
        }
    }
    
    public static void ClearCandidateInfoModels(EventEntryViewModel entry)
    {
        while (entry.Candidates.Count > 0)
        {
            entry.Candidates.RemoveAt(0);
        }
    }
    
    /// <summary>
    /// Puts a candidate's info into its starting state: never opened and weight 4. It is also
    /// locked when the event has any parent, so a child stays closed until UpdateChildEventStates
    /// unlocks it after a parent choice.
    /// </summary>
    private static void Reset(EventCandidateInfoViewModel candidateInfo, string candidateId, EventData data)
    {
        candidateInfo.CandidateId = candidateId;
        candidateInfo.OpenCount = 0;
        candidateInfo.Locked = (data.ParentCount > 0);
        candidateInfo.Weight = 4f;
    }
    
    /// <summary>
    /// Choices start with Enabled false. Selectable is decided later by ResolveSelectableChoices
    /// for the current candidate.
    /// </summary>
    private EventChoiceViewModel CreateChoice(EventChoiceData choiceData)
    {
        EventChoiceViewModel eventChoiceViewModel = choiceController.CreateEventChoice();
        eventChoiceViewModel.ChoiceId = choiceData.ChoiceId;
        eventChoiceViewModel.Text = choiceData.Text;
        eventChoiceViewModel.Enabled = false;
        return eventChoiceViewModel;
    }
    
    public static bool IsEventTestingEnabled()
    {
        return eventTestingEnabled.Value;
    }
    
    /// <summary>
    /// For an AI candidate, one call resolves an event, lets the AI selection pick a choice and
    /// executes it. A human candidate gets no event (CurrentEvent is null) when their day list
    /// already holds today's day number, which ExecuteChoice adds. Otherwise the event is opened
    /// for display: from the EventToTest variable while testing is on and firstEventDone is false,
    /// and by resolution in every other case.
    /// </summary>
    public override void OpenRandomEvent(EventsSystemViewModel eventsSystem, CandidateViewModel candidate)
    {
        eventsSystem.CurrentCandidate = candidate;
        if (eventsSystem.CurrentCandidate.IsAiControlled())
        {
            eventsSystem.CurrentEvent = null;
            EventEntryViewModel eventEntryViewModel = ResolveEventEntry(eventsSystem);
            eventsSystem.CurrentEvent = eventEntryViewModel;
            EventData eventData = eventEntryViewModel.Data;
            string choiceId = aiChoiceSelection.SelectChoice(eventsSystem.CurrentCandidate, eventEntryViewModel, eventData);
            ExecuteChoice(eventsSystem, choiceId);
        }
        else
        {
            int dayNumber = eventsSystem.ModelCenter.CandidatesManager.CampaignManager.DayNumber;
            CandidateProcessedEventViewModel candidateProcessedEventViewModel = eventsSystem.FindCandidateProcessedEvent(eventsSystem.CurrentCandidate.Identifier);
            if (candidateProcessedEventViewModel.Contains(dayNumber))
            {
                eventsSystem.CurrentEvent = null;
            }
            else
            {
                if (IsEventTestingEnabled() && !firstEventDone)
                {
                    ResolveEventForTesting(eventsSystem);
                }
                else
                {
                    OpenEventByResolution(eventsSystem);
                }
            }
        }
    }
    
    /// <summary>
    /// Only ExecuteChoice clears OpenedEvent, so an event that was opened but not answered is
    /// reopened in the same district instead of a new one being drawn. Otherwise a new entry is
    /// resolved, and its id and its TargetDistrict string variable are stored for that reuse.
    /// </summary>
    private void OpenEventByResolution(EventsSystemViewModel eventsSystem)
    {
        if (!string.IsNullOrEmpty(eventsSystem.OpenedEvent))
        {
            OpenEvent(eventsSystem, eventsSystem.OpenedEvent, eventsSystem.OpenedEventTargetDistrict);
        }
        else
        {
            eventsSystem.CurrentEvent = null;
            eventsSystem.CurrentEvent = ResolveEventEntry(eventsSystem);
            Assertion.AssertNotNull(eventsSystem.CurrentEvent);
            eventsSystem.OpenedEvent = eventsSystem.CurrentEvent.EventId;
            Assertion.AssertNotEmpty(eventsSystem.OpenedEvent);
            eventsSystem.OpenedEventTargetDistrict = eventsSystem.CurrentEvent.Data.Variables.Strings.Get("TargetDistrict").Value;
            Assertion.AssertNotEmpty(eventsSystem.OpenedEventTargetDistrict);
        }
    }
    
    /// <summary>
    /// Opens the event named by the EventToTest game variable, and picks its district the same way
    /// the public OpenEvent does.
    /// </summary>
    private void ResolveEventForTesting(EventsSystemViewModel eventsSystem)
    {
        string eventName = GameVariablesQuery.Get(EVENT_TO_TEST);
        Assertion.AssertNotEmpty(eventName);
        OpenEvent(eventsSystem, eventName);
    }
    
    /// <summary>
    /// Picks a district through the resolver, then opens the event there. The assertion reports the
    /// event id when no district is found.
    /// </summary>
    public override void OpenEvent(EventsSystemViewModel eventsSystem, string eventId)
    {
        string targetDistrict = null;
        if (resolveOnlyToWhereStaffAre.Value)
        {
            targetDistrict = this.eventResolver.FindSuitableDistrictWhereStaffAre(eventsSystem, eventId);
        }
        else
        {
            targetDistrict = this.eventResolver.FindSuitableDistrict(eventsSystem, eventId);
        }
        Assertion.Assert(!string.IsNullOrEmpty(targetDistrict), string.Format("There are no districts where the event's conditions are met ({0}). {1}", eventId, resolveOnlyToWhereStaffAre.Value ? "ResolveOnlyToWhereStaffAre is set to true. Checked only in districts where candidate has staff." : string.Empty));
        this.OpenEvent(eventsSystem, eventId, targetDistrict);
    }
    
    /// <summary>
    /// The order of steps matters. The target district is written into the event's variables and
    /// the preselection actions run before any choice is checked, so the choice checks run on data
    /// that already holds the district and the preselection effects.
    /// </summary>
    private void OpenEvent(EventsSystemViewModel eventsSystem, string eventId, string targetDistrict)
    {
        EventInstanceViewModel eventInstanceViewModel = eventInstanceController.CreateEventInstance();
        eventInstanceViewModel.EventId = eventId;
        eventInstanceViewModel.DistrictId = targetDistrict;
        eventsSystem.CurrentEventInstance = eventInstanceViewModel;
        eventsSystem.CurrentEvent = eventsSystem.FindEntry(eventId);
        Assertion.AssertNotNull(eventsSystem.CurrentEvent);
        EventData data = eventsSystem.CurrentEvent.Data;
        Assertion.Assert(data.Enabled, string.Format("Event for testing is not enabled! ({0})", eventId));
        eventResolver.SetTargetDistrictVariable(data, targetDistrict);
        NON_CHOICE_ACTION_CENTER.ExecutePreselectionActions(data, eventsSystem);
        ResolveSelectableChoices(eventsSystem.CurrentEvent);
    }
    
    /// <summary>
    /// Keeps asking the resolver for a new event instance, read back through CurrentEventInstance.
    /// It stops at the first one whose entry the current candidate can open and that has at least
    /// one selectable choice. The returned entry's choices have therefore already been resolved.
    /// </summary>
    private EventEntryViewModel ResolveEventEntry(EventsSystemViewModel eventsSystem)
    {
        while (true)
        {
            eventResolver.ResolveEventInstance(eventsSystem);
            EventEntryViewModel eventEntryViewModel = eventsSystem.FindEntry(eventsSystem.CurrentEventInstance.EventId);
            Assertion.AssertNotNull(eventEntryViewModel, eventsSystem.CurrentEventInstance.EventId);
            if (eventEntryViewModel.CanBeOpened(eventsSystem.CurrentCandidate.Identifier))
            {
                ResolveSelectableChoices(eventEntryViewModel);
                if (HasSelectableOption(eventEntryViewModel))
                {
                    return eventEntryViewModel;
                }
            }
        }
    }
    
    /// <summary>
    /// Returns true at the first selectable choice, and false for an entry with no choices.
    /// </summary>
    private bool HasSelectableOption(EventEntryViewModel entry)
    {
        int count = entry.Choices.Count;
        for (int i = 0; i < count; i++)
        {
            EventChoiceViewModel eventChoiceViewModel = entry.Choices[i];
            if (eventChoiceViewModel.Selectable)
            {
                return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// Re-evaluates each choice model for the events system's current candidate, finding its data
    /// by ChoiceId.
    /// </summary>
    private void ResolveSelectableChoices(EventEntryViewModel entry)
    {
        int count = entry.Choices.Count;
        for (int i = 0; i < count; i++)
        {
            EventChoiceViewModel eventChoiceViewModel = entry.Choices[i];
            EventChoiceData choice = entry.Data.GetChoice(eventChoiceViewModel.ChoiceId);
            ResolveSelectableChoice(entry.Data, eventChoiceViewModel, choice, entry.ParentEventsSystem.CurrentCandidate);
        }
    }
    
    /// <summary>
    /// A choice is selectable only if every one of its actions can execute for the candidate. The
    /// first action that fails sets Selectable to false and stores its reason, and the actions
    /// after it are not checked. A choice with no actions is selectable.
    /// </summary>
    private void ResolveSelectableChoice(EventData eventData, EventChoiceViewModel choice, EventChoiceData choiceData, CandidateViewModel currentCandidate)
    {
        string reason = null;
        int actionCount = choiceData.ActionCount;
        for (int i = 0; i < actionCount; i++)
        {
            EventActionData actionData = choiceData.GetActionAt(i);
            bool flag = ACTION_CENTER.CanExecuteAction(eventData, actionData, currentCandidate, out reason);
            if (!flag)
            {
                choice.Selectable = false;
                Assertion.AssertNotEmpty(reason);
                choice.Reason = reason;
                return;
            }
        }
        choice.Selectable = true;
    }
    
    /// <summary>
    /// Recomputes choice selectability for CurrentEvent, which must already be set.
    /// </summary>
    public override void ProcessChoiceConditions(EventsSystemViewModel eventsSystem)
    {
        Assertion.AssertNotNull(eventsSystem.CurrentEvent);
        this.ResolveSelectableChoices(eventsSystem.CurrentEvent);
    }
    
    /// <summary>
    /// First runs the choice's actions; any exception is caught and reported through an assertion
    /// together with the event and choice ids. Then come the bookkeeping steps: the candidate's
    /// OpenCount rises, a non-repeating event is locked for them, a child event is unlocked and
    /// boosted, and the resolver is told of the choice. Today is added to the candidate's day list,
    /// and OpenedEvent is cleared so the next call resolves a new event.
    /// </summary>
    public override void ExecuteChoice(EventsSystemViewModel eventsSystem, string choiceId)
    {
        EventData eventData;
        eventData = dataCenter.Find(eventsSystem.CurrentEvent.EventId);
        EventChoiceData choiceData = eventData.GetChoice(choiceId);
        try
        {
            int actionCount = choiceData.ActionCount;
            for (int i = 0; i < actionCount; i++)
            {
                EventActionData actionData = choiceData.GetActionAt(i);
                ACTION_CENTER.ExecuteAction(eventData, actionData, eventsSystem.CurrentCandidate);
            }
        }
        catch (Exception exception)
        {
            Assertion.Assert(false, "Error execution of actions from event " + eventData.EventId + ", choice " + choiceData.ChoiceId + ": " + exception.Message + "; " + exception.StackTrace);
        }
        EventCandidateInfoViewModel eventCandidateInfoViewModel = eventsSystem.CurrentEvent.FindCandidateInfo(eventsSystem.CurrentCandidate.Identifier);
        eventCandidateInfoViewModel.OpenCount++;
        EventEntryViewModel eventEntryViewModel = eventsSystem.FindEntry(eventData.EventId);
        if (!eventEntryViewModel.Repeating)
        {
            eventCandidateInfoViewModel.Locked = true;
        }
        UpdateChildEventStates(eventsSystem, choiceData);
        eventResolver.ProcessChoice(eventData, choiceId);
        int dayNumber = eventsSystem.ModelCenter.CandidatesManager.CampaignManager.DayNumber;
        CandidateProcessedEventViewModel candidateProcessedEventViewModel = eventsSystem.FindCandidateProcessedEvent(eventsSystem.CurrentCandidate.Identifier);
        candidateProcessedEventViewModel.DayNumbers.Add(dayNumber);
        eventsSystem.OpenedEvent = null;
        eventsSystem.OpenedEventTargetDistrict = null;
        ProcessOpponentEventNotification(eventsSystem, eventData);
    }
    
    /// <summary>
    /// Notifies only in setup modes other than TwoPlayer, and only for choices made by Candidate2.
    /// The notice is placed in the event's TargetDistrict.
    /// </summary>
    private void ProcessOpponentEventNotification(EventsSystemViewModel eventsSystem, EventData eventData)
    {
        if (eventsSystem.ModelCenter.SetupMode == SetupMode.TwoPlayer)
        {
            return;
        }
        if (eventsSystem.CurrentCandidate != eventsSystem.ModelCenter.CandidatesManager.Candidate2)
        {
            return;
        }
        OpponentEventNotificationViewModel opponentEventNotificationViewModel = opponentEventNotificationController.CreateOpponentEventNotification();
        opponentEventNotificationViewModel.CandidateId = eventsSystem.ModelCenter.CandidatesManager.Candidate2.Identifier;
        opponentEventNotificationViewModel.DistrictId = eventData.Variables.Strings.Get("TargetDistrict").Value;
        Assertion.AssertNotNull(opponentEventNotificationViewModel.DistrictId);
        notificationCenterController.AddOpponentEventNotification(opponentEventNotificationViewModel);
    }
    
    /// <summary>
    /// When the choice names an enabled child event, the current candidate's info on that child is
    /// unlocked and its weight doubled, for example from the starting 4 to 8, and again to 16 on a
    /// later parent choice. A disabled child is left untouched.
    /// </summary>
    private void UpdateChildEventStates(EventsSystemViewModel eventsSystem, EventChoiceData choiceData)
    {
        if (choiceData.HasChild())
        {
            EventData eventData = dataCenter.Find(choiceData.ChildEvent);
            if (!eventData.Enabled)
            {
                return;
            }
            EventEntryViewModel eventEntryViewModel = eventsSystem.FindEntry(choiceData.ChildEvent);
            Assertion.AssertNotNull(eventEntryViewModel);
            EventCandidateInfoViewModel eventCandidateInfoViewModel = eventEntryViewModel.FindCandidateInfo(eventsSystem.CurrentCandidate.Identifier);
            eventCandidateInfoViewModel.Locked = false;
            eventCandidateInfoViewModel.Weight = eventCandidateInfoViewModel.Weight * 2f;
        }
    }
    
    public override void Validate(EventsSystemViewModel eventsSystem)
    {
        ACTION_CENTER.Validate();
    }
    
    /// <summary>
    /// These static helpers pass the call through to the action center, so they need Initialize to
    /// have run.
    /// </summary>
    public static string GenerateEffectLabel(EventData parentEvent, EventActionData actionData)
    {
        return ACTION_CENTER.GenerateEffectLabel(parentEvent, actionData);
    }
    
    public static Sprite GetIconSprite(EventData parentEvent, EventActionData actionData)
    {
        return ACTION_CENTER.GetIconSprite(parentEvent, actionData);
    }
    
    public static string GetIconHoverText(EventData parentEvent, EventActionData actionData)
    {
        return ACTION_CENTER.GetIconHoverText(parentEvent, actionData);
    }
    
    /// <summary>
    /// Looks up the events system model registered in the container under the name EventsSystem.
    /// </summary>
    public EventsSystemViewModel ResolveModel()
    {
        return Container.Resolve<EventsSystemViewModel>("EventsSystem");
    }
}
