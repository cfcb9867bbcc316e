// Stand-in for the EZGUI library the program's controls derive from: only the members the program
// calls, doing the real work. Controls keep their text, hidden and control states; a pressed button
// runs the method it is bound to through its script and method name; scroll lists instantiate item
// prefabs as live children and keep their selection; pointer input reaches the input delegates and
// a tap the value-changed delegates; a slider takes its value from where it is pressed or dragged.
using System;
using System.Collections.Generic;
using UnityEngine;

public struct POINTER_INFO
{
	public enum INPUT_EVENT { NO_CHANGE, PRESS, RELEASE, TAP, MOVE, MOVE_OFF, RELEASE_OFF, DRAG }

	public INPUT_EVENT evt;
	public RaycastHit hitInfo;
}

public delegate void EZInputDelegate(ref POINTER_INFO ptr);
public delegate void EZValueChangedDelegate(IUIObject obj);

public interface IUIObject
{
	object Data { get; set; }
	void AddInputDelegate(EZInputDelegate del);
	void AddValueChangedDelegate(EZValueChangedDelegate del);
}

public interface IUIListObject : IUIObject
{
	string Text { get; set; }
	bool selected { get; set; }
	UIScrollList List { get; set; }
}

public class UVAnimation
{
	public string name;
}

public class SpriteRoot : MonoBehaviour
{
	public float width = 1f;
	public float height = 1f;
	[SerializeField] protected bool m_hidden;

	public virtual void Hide(bool tf) { m_hidden = tf; }
	public bool IsHidden() { return m_hidden; }
}

public class SpriteBase : SpriteRoot
{
	[SerializeField] string m_animation;

	public void PlayAnim(string name) { m_animation = name; }
	public UVAnimation GetCurAnim() { return m_animation == null ? null : new UVAnimation { name = m_animation }; }
}

public class PackedSprite : SpriteBase {}

public class SimpleSprite : SpriteBase
{
	public Texture2D texture;
	public Rect uvs;

	public void SetUVs(Rect uv) { uvs = uv; }
	public void SetTexture(Texture2D tex) { texture = tex; }
}

public class SpriteText : MonoBehaviour
{
	[SerializeField] string m_text = "";
	[SerializeField] bool m_hidden;

	public virtual string Text { get { return m_text; } set { m_text = value; } }
	public virtual void Start() {}
	public virtual void Hide(bool tf) { m_hidden = tf; }
	public bool IsHidden() { return m_hidden; }
}

public class AutoSpriteControlBase : SpriteBase, IUIObject
{
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	public float delay;
	[SerializeField] string m_text = "";
	[NonSerialized] List<EZInputDelegate> inputDelegates = new List<EZInputDelegate>();
	[NonSerialized] List<EZValueChangedDelegate> changeDelegates = new List<EZValueChangedDelegate>();

	public object Data { get; set; }
	public virtual string Text { get { return m_text; } set { m_text = value; } }

	public void AddInputDelegate(EZInputDelegate del) { inputDelegates.Add(del); }
	public void AddValueChangedDelegate(EZValueChangedDelegate del) { changeDelegates.Add(del); }

	public void SetValueChangedDelegate(EZValueChangedDelegate del)
	{
		changeDelegates.Clear();
		changeDelegates.Add(del);
	}

	/// <summary>The pointer acting on this control; a hidden control takes no input.</summary>
	public virtual void OnInput(ref POINTER_INFO ptr)
	{
		if (m_hidden) return;
		foreach (EZInputDelegate del in inputDelegates.ToArray()) del(ref ptr);
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (scriptWithMethodToInvoke != null && methodToInvoke != "") scriptWithMethodToInvoke.Invoke(methodToInvoke, delay);
			foreach (EZValueChangedDelegate del in changeDelegates.ToArray()) del(this);
		}
	}
}

public class UIButton : AutoSpriteControlBase
{
	public enum CONTROL_STATE { NORMAL, OVER, ACTIVE, DISABLED }

	[SerializeField] CONTROL_STATE m_state;

	public CONTROL_STATE controlState { get { return m_state; } }
	public void SetControlState(CONTROL_STATE s) { m_state = s; }
	public virtual void Start() {}

	public Vector3 TopLeft { get { return new Vector3(-width / 2f, height / 2f, 0f); } }
	public Vector3 BottomRight { get { return new Vector3(width / 2f, -height / 2f, 0f); } }

	public override void OnInput(ref POINTER_INFO ptr)
	{
		if (m_hidden) return;
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS) m_state = CONTROL_STATE.ACTIVE;
		else if (ptr.evt != POINTER_INFO.INPUT_EVENT.DRAG) m_state = CONTROL_STATE.NORMAL;
		base.OnInput(ref ptr);
	}
}

public class UIListItem : UIButton, IUIListObject
{
	public bool selected { get; set; }
	public UIScrollList List { get; set; }

	// A tap selects the item in its list before the item's delegates hear of it.
	public override void OnInput(ref POINTER_INFO ptr)
	{
		if (!m_hidden && ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && List != null) List.SelectedItem = this;
		base.OnInput(ref ptr);
	}
}

public class UIListItemContainer : MonoBehaviour, IUIListObject
{
	[SerializeField] string m_text = "";

	public object Data { get; set; }
	public string Text { get { return m_text; } set { m_text = value; } }
	public bool selected { get; set; }
	public UIScrollList List { get; set; }

	// A container takes its input through the controls it holds.
	public void AddInputDelegate(EZInputDelegate del) {}
	public void AddValueChangedDelegate(EZValueChangedDelegate del) {}
}

public class UIScrollList : MonoBehaviour, IUIObject
{
	public bool touchScroll = true;
	protected List<IUIListObject> items = new List<IUIListObject>();
	IUIListObject selectedItem;

	public object Data { get; set; }
	public void AddInputDelegate(EZInputDelegate del) {}
	public void AddValueChangedDelegate(EZValueChangedDelegate del) {}

	public virtual void Start() {}

	public int Count { get { return items.Count; } }
	public IUIListObject GetItem(int index) { return items[index]; }

	public IUIListObject SelectedItem
	{
		get { return selectedItem; }
		set
		{
			if (selectedItem != null) selectedItem.selected = false;
			selectedItem = value;
			if (value != null) value.selected = true;
		}
	}

	/// <summary>A live copy of the prefab becomes the list's last item.</summary>
	public IUIListObject CreateItem(GameObject prefab)
	{
		GameObject go = (GameObject)Instantiate(prefab);
		go.transform.parent = transform;
		go.transform.localPosition = new Vector3(0f, -items.Count, 0f);
		IUIListObject item = (IUIListObject)go.GetComponent(typeof(IUIListObject));
		item.List = this;
		items.Add(item);
		return item;
	}

	public IUIListObject CreateItem(GameObject prefab, string text)
	{
		IUIListObject item = CreateItem(prefab);
		if (!string.IsNullOrEmpty(text)) item.Text = text;
		return item;
	}

	public void RemoveItem(int index, bool destroy)
	{
		IUIListObject item = items[index];
		items.RemoveAt(index);
		if (item == selectedItem) SelectedItem = null;
		if (destroy) Destroy(((Component)item).gameObject);
	}
}

public class UISlider : AutoSpriteControlBase
{
	[SerializeField] float m_value;
	public Vector2 knobSize = new Vector2(1f, 1f);

	public float Value { get { return m_value; } set { m_value = Mathf.Clamp01(value); } }
	public virtual void Start() {}

	// Pressing or dragging moves the knob to the pointer, along the slider's width.
	public override void OnInput(ref POINTER_INFO ptr)
	{
		if (m_hidden) return;
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS || ptr.evt == POINTER_INFO.INPUT_EVENT.DRAG)
			Value = (transform.InverseTransformPoint(ptr.hitInfo.point).x + width / 2f) / width;
		base.OnInput(ref ptr);
	}
}

public class UITextField : AutoSpriteControlBase {}

public class UIPanel : MonoBehaviour {}

public class UIBistateInteractivePanel : MonoBehaviour
{
	public bool IsShowing { get; private set; }

	public virtual void Start() {}
	public void BringIn() { IsShowing = true; }
	public void Dismiss() { IsShowing = false; }
}
