/*
 * Abstract base for dialog components that show event data, joining the renderer hooks with the
 * IDialog open and close contract.
 */
using Common.Signal;
using UnityEngine;
using Common.Query;

namespace Game
{
	/// <summary>
	/// Base class for renderers that display event data.
	/// </summary>
	public abstract class EventRenderer : MonoBehaviour, IDialog
	{
		/// <summary>
		/// Must be set in the inspector; Awake asserts it is non-empty, so subclasses that override
		/// Awake need to call base.Awake.
		/// </summary>
		[SerializeField]
		private string rendererId;

		public string RendererId
		{
			get 
			{
				return rendererId;
			}
		}

		public virtual void ShowSelectedChoice(EventData eventData, string choiceId)
		{

		}
		
		public abstract void Init (EventsSystemViewModel eventsSystem);

		public abstract void Render ();

		public abstract void UpdateDisplays ();

		public abstract void UpdateChoices ();

		public abstract void Hide();

		public virtual void Awake()
		{
			Assertion.AssertNotEmpty (rendererId);
		}
		
		public abstract int DialogId { get; }

		public abstract void Open ();

		public abstract void Close ();

		public abstract bool IsOpen ();
	}
}
