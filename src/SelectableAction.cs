using System;

/// <summary>
/// An action that can be selected via a menu icon,
/// which is part of the icon set provided by this object.
/// </summary>
public interface SelectableAction : Action
{
    /// <summary>
    /// The icon set is requested for the specific popup menu that will show it.
    /// </summary>
    MenuIconSet GetIconSet(PopupMenuGUI popupMenuGUI);
}
