// Stand-in for Unity (UnityEngine.UI): Selectable, Button, Toggle, ToggleGroup, Slider, Scrollbar, InputField, Dropdown.
// They hold their values (a toggle, slider or input field raises its event when code sets it) and take a click as Unity's
// pointer does (only when active and interactable); nothing is drawn.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
	// The tints a selectable shows in each state.
	public struct ColorBlock {
		public Color normalColor;
		public Color pressedColor;

		public static ColorBlock defaultColorBlock {
			get {
				ColorBlock block;
				block.normalColor = new Color32(255, 255, 255, 255);
				block.pressedColor = new Color32(200, 200, 200, 255);
				return block;
			}
		}
	}

	public class Selectable : UIBehaviour {
		[SerializeField] private bool m_Interactable = true;
		[SerializeField] private ColorBlock m_Colors = ColorBlock.defaultColorBlock;

		public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
		public ColorBlock colors { get { return m_Colors; } set { m_Colors = value; } }
	}

	public class Button : Selectable, IPointerClickHandler {
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public virtual void OnPointerClick(PointerEventData eventData) {
			if (!IsActive() || !interactable) {
				return;
			}
			onClick.Invoke();
		}
	}

	public class Toggle : Selectable, IPointerClickHandler {
		public class ToggleEvent : UnityEvent<bool> { }

		[SerializeField] private bool m_IsOn;
		[SerializeField] private ToggleGroup m_Group;
		public ToggleEvent onValueChanged = new ToggleEvent();

		public bool isOn { get { return m_IsOn; } set { Set(value); } }

		// A click switches it over (a group may keep it on).
		public virtual void OnPointerClick(PointerEventData eventData) {
			if (!IsActive() || !interactable) {
				return;
			}
			isOn = !isOn;
		}

		public ToggleGroup group {
			get { return m_Group; }
			set { SetToggleGroup(value, true); }
		}

		protected virtual void OnEnable() { SetToggleGroup(m_Group, false); }

		protected virtual void OnDisable() {
			if (m_Group != null) {
				m_Group.UnregisterToggle(this);
			}
		}

		private void SetToggleGroup(ToggleGroup newGroup, bool setMemberValue) {
			if (m_Group != null) {
				m_Group.UnregisterToggle(this);
			}
			if (setMemberValue) {
				m_Group = newGroup;
			}
			if (newGroup != null && IsActive()) {
				newGroup.RegisterToggle(this);
				if (m_IsOn) {
					newGroup.NotifyToggleOn(this);
				}
			}
		}

		private void Set(bool value) {
			if (m_IsOn == value) {
				return;
			}
			m_IsOn = value;
			// In a group one toggle must stay on unless the group allows all off.
			if (m_Group != null && IsActive()) {
				if (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff)) {
					m_IsOn = true;
					m_Group.NotifyToggleOn(this);
				}
			}
			onValueChanged.Invoke(m_IsOn);
		}
	}

	// Keeps at most one of its toggles on.
	public class ToggleGroup : UIBehaviour {
		[SerializeField] private bool m_AllowSwitchOff;
		private readonly List<Toggle> toggles = new List<Toggle>();

		public bool allowSwitchOff { get { return m_AllowSwitchOff; } set { m_AllowSwitchOff = value; } }

		public void RegisterToggle(Toggle toggle) {
			if (!toggles.Contains(toggle)) {
				toggles.Add(toggle);
			}
		}

		public void UnregisterToggle(Toggle toggle) { toggles.Remove(toggle); }

		// Switches every other toggle of the group off.
		public void NotifyToggleOn(Toggle toggle) {
			foreach (Toggle other in toggles.ToArray()) {
				if (other != toggle) {
					other.isOn = false;
				}
			}
		}

		public bool AnyTogglesOn() { return toggles.Any(t => t.isOn); }

		public void SetAllTogglesOff() {
			bool oldAllowSwitchOff = m_AllowSwitchOff;
			m_AllowSwitchOff = true;
			foreach (Toggle toggle in toggles.ToArray()) {
				toggle.isOn = false;
			}
			m_AllowSwitchOff = oldAllowSwitchOff;
		}
	}

	public class Slider : Selectable {
		public class SliderEvent : UnityEvent<float> { }

		[SerializeField] private float m_MinValue;
		[SerializeField] private float m_MaxValue = 1f;
		[SerializeField] private float m_Value;
		public SliderEvent onValueChanged = new SliderEvent();

		public float minValue { get { return m_MinValue; } set { m_MinValue = value; Set(m_Value); } }

		public float value {
			get { return m_Value; }
			set { Set(value); }
		}

		// Sets both ends of the range; the value is clamped into it.
		public void SetValueExtents(float min, float max) {
			m_MinValue = min;
			m_MaxValue = max;
			Set(m_Value);
		}

		private void Set(float input) {
			float newValue = Mathf.Clamp(input, m_MinValue, m_MaxValue);
			if (m_Value == newValue) {
				return;
			}
			m_Value = newValue;
			onValueChanged.Invoke(newValue);
		}
	}

	public class Scrollbar : Selectable {
		[SerializeField] private float m_Value;

		// The scroll position, 0..1.
		public float value { get { return m_Value; } set { m_Value = Mathf.Clamp01(value); } }
	}

	public class InputField : Selectable {
		public class OnChangeEvent : UnityEvent<string> { }
		public class SubmitEvent : UnityEvent<string> { }

		[SerializeField] private string m_Text = "";
		[SerializeField] private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
		[SerializeField] private SubmitEvent m_OnEndEdit = new SubmitEvent();
		[SerializeField] private Text m_TextComponent;

		// The label that shows the field's text.
		public Text textComponent { get { return m_TextComponent; } set { m_TextComponent = value; } }
		public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } }
		// Raised when the edit ends (Enter, or the field left).
		public SubmitEvent onEndEdit { get { return m_OnEndEdit; } }

		public string text {
			get { return m_Text; }
			set {
				string newText = value ?? "";
				if (m_Text == newText) {
					return;
				}
				m_Text = newText;
				if (m_TextComponent != null) m_TextComponent.text = m_Text;
				m_OnValueChanged.Invoke(m_Text);
			}
		}
	}

	public class Dropdown : Selectable {
	}
}
