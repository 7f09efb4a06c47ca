/*
 * Reads input bindings from XML and registers them with an InputHandler. The reader, text reader,
 * stream and path overloads each parse the document into an XmlDocument with external resolution
 * off, require a root named Bindings, and pass that root to the XmlNode overload. That overload
 * walks the root's direct child elements. For each KeyboardBinding, MouseBinding or
 * ControllerBinding that has id and trigger attributes, it turns the trigger text into a key, a
 * mouse button or axis, or a controller axis, button or D-pad direction, and calls the matching
 * Add method. Unmatched triggers and missing attributes are reported on the console and skipped; a
 * malformed index attribute throws.
 */
using System.Xml;
using System.Globalization;
using System.ComponentModel;
using Engine.Math;

namespace Engine.Input
{

    #region BindingLoader

    /// <summary>
    /// Hidden from editor completion lists. Being internal and static, the class holds no state, so
    /// each call works only on the handler and XML it is given.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class BindingLoader
    {

        #region Static Methods

        /// <summary>
        /// Core pass shared by every other overload. It reads only the direct children of xmlNode,
        /// never descending further, and dispatches on the element name. Each recognised element
        /// adds at most one binding to inputHandler, in document order, and nothing here checks for
        /// repeated ids. The root name is not checked at this level, so a caller may pass any node
        /// whose children are binding elements.
        /// </summary>
        public static void LoadBindings (InputHandler inputHandler, XmlNode xmlNode)
        {
            // The validity of keys and mouse buttons is validated at runtime, so we can change the available values 
            // without having to update the schema.
            var keyCodes = System.Enum.GetValues (typeof(KeyCode));
            // Fetched once per call and reused for every MouseBinding element rather than rebuilt
            // per node.
            var mouseButtons = System.Enum.GetValues (typeof(MouseButton));
            
            // Iterating ChildNodes yields every kind of child node, so whitespace, comments and
            // processing instructions appear alongside elements.
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                // Non-element children such as text, whitespace or comments are passed over
                // without any message.
                if (!(node is XmlElement))
                    continue;
                // Names are compared with ordinal, case-sensitive equality, so keyboardBinding or
                // a prefixed name would not match. Any other element name is ignored without a
                // message.
                if (node.Name == "KeyboardBinding" || node.Name == "MouseBinding" || node.Name == "ControllerBinding")
                {
                    // The string indexer of XmlAttributeCollection returns null when the attribute
                    // is absent, which is what the check below relies on.
                    var idAttribute = node.Attributes["id"];
                    var triggerAttribute = node.Attributes["trigger"];
                    // Both attributes are required. The else branch at the end reports which one
                    // is missing, and names the id when both are absent.
                    if (idAttribute != null && triggerAttribute != null)
                    {   
                        // Determine the binding trigger.
                        switch (node.Name)
                        {
                            // Keyboard triggers are resolved in two passes: an exact,
                            // case-insensitive match against every KeyCode member name, then a
                            // fixed table of other spellings. For example a trigger of "pgup"
                            // first tries every member name ignoring case. Only if no member is
                            // called PgUp does it fall through to the table, where it becomes
                            // KeyCode.Prior.
                            case "KeyboardBinding":
                            {   // Find a matching key code in the Enum.  First, try the name from our schema.
                                bool foundKeyCode = false;
                                // Names are walked rather than values: members that name the
                                // same key (LControl, LeftControl) share one value, and GetName
                                // would give only one of them.
                                foreach (string keyCodeName in System.Enum.GetNames (typeof(KeyCode)))
                                {
                                    // Parsing the name yields its value. Names that share a value
                                    // yield the same KeyCode, so it does not matter which of them
                                    // the file used.
                                    KeyCode keyCode = (KeyCode)System.Enum.Parse (typeof(KeyCode), keyCodeName);
                                    // OrdinalIgnoreCase compares character by character without
                                    // culture rules, so the result does not change with the
                                    // machine's locale.
                                    if (string.Equals (triggerAttribute.Value, keyCodeName, System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        // The id attribute text is passed to the handler as
                                        // written.
                                        inputHandler.AddKeyboardBinding (idAttribute.Value, keyCode);
                                        foundKeyCode = true;
                                        // Stops at the first matching name. If two members differ
                                        // only by case, the one that comes first in GetNames order
                                        // wins.
                                        break;
                                    }
                                }
                                // If we did not find it, try some other keyboard layouts and common names for the keys.
                                if (!foundKeyCode)
                                {
                                    // Reached only when no member name matched, so an entry here
                                    // never overrides a real KeyCode member of the same name. The
                                    // chain is checked top to bottom and the first matching
                                    // spelling wins.
                                    var triggerValue = triggerAttribute.Value;
                                    if (string.Equals (triggerValue, "Backspace", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddKeyboardBinding (idAttribute.Value, KeyCode.Back);
                                        foundKeyCode = true;
                                    }
                                    else if (string.Equals (triggerValue, "LeftBracket", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddKeyboardBinding (idAttribute.Value, KeyCode.LBracket);
                                        foundKeyCode = true;
                                    }
                                    else if (string.Equals (triggerValue, "RightBracket", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddKeyboardBinding (idAttribute.Value, KeyCode.RBracket);
                                        foundKeyCode = true;
                                    }
                                    else if (string.Equals (triggerValue, "Enter", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddKeyboardBinding (idAttribute.Value, KeyCode.Return);
                                        foundKeyCode = true;
                                    }
                                    else if (string.Equals (triggerValue, "LeftControl", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddKeyboardBinding (idAttribute.Value, KeyCode.LControl);
                                        foundKeyCode = true;
                                    }
                                    else if (string.Equals (triggerValue, "LeftShift", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddKeyboardBinding (idAttribute.Value, KeyCode.LShift);
                                        foundKeyCode = true;
                                    }
                                    else if (string.Equals (triggerValue, "RightShift", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddKeyboardBinding (idAttribute.Value, KeyCode.RShift);
                                        foundKeyCode = true;
                                    }
                                    else if (string.Equals (triggerValue, "NumPadStar", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddKeyboardBinding (idAttribute.Value, KeyCode.Multiply);
                                        foundKeyCode = true;
                                    }
                                    else if (string.Equals (triggerValue, "LeftMenu", System.StringComparison.OrdinalIgnoreCase) 
                                        || string.Equals (triggerValue, "LAlt", System.StringComparison.OrdinalIgnoreCase)
                                        || string.Equals (triggerValue, "LeftAlt", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        // Three spellings map onto the same key. Each spelling
                                        // added to a group needs its own OrdinalIgnoreCase
                                        // comparison in the condition.
                                        inputHandler.AddKeyboardBinding (idAttribute.Value, KeyCode.LMenu);
                                        foundKeyCode = true;
                                    }
                                    else if (string.Equals (triggerValue, "CapsLock", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddKeyboardBinding (idAttribute.Value, KeyCode.Capital);
                                        foundKeyCode = true;
                                    }
                                    else if (string.Equals (triggerValue, "ScrollLock", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddKeyboardBinding (idAttribute.Value, KeyCode.Scroll);
                                        foundKeyCode = true;
                                    }
                                    else if (string.Equals (triggerValue, "NumPadMinus", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddKeyboardBinding (idAttribute.Value, KeyCode.Subtract);
                                        foundKeyCode = true;
                                    }
                                    else if (string.Equals (triggerValue, "NumPadPlus", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddKeyboardBinding (idAttribute.Value, KeyCode.Add);
                                        foundKeyCode = true;
                                    }
                                    else if (string.Equals (triggerValue, "NumPadPeriod", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddKeyboardBinding (idAttribute.Value, KeyCode.Decimal);
                                        foundKeyCode = true;
                                    }
                                    else if (string.Equals (triggerValue, "Circumflex", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddKeyboardBinding (idAttribute.Value, KeyCode.PrevTrack);
                                        foundKeyCode = true;
                                    }
                                    else if (string.Equals (triggerValue, "RightControl", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddKeyboardBinding (idAttribute.Value, KeyCode.RControl);
                                        foundKeyCode = true;
                                    }
                                    else if (string.Equals (triggerValue, "NumPadSlash", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddKeyboardBinding (idAttribute.Value, KeyCode.Divide);
                                        foundKeyCode = true;
                                    }
                                    else if (string.Equals (triggerValue, "RightMenu", System.StringComparison.OrdinalIgnoreCase) 
                                        || string.Equals (triggerValue, "RAlt", System.StringComparison.OrdinalIgnoreCase)
                                        || string.Equals (triggerValue, "RightAlt", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddKeyboardBinding (idAttribute.Value, KeyCode.RMenu);
                                        foundKeyCode = true;
                                    }
                                    else if (string.Equals (triggerValue, "UpArrow", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddKeyboardBinding (idAttribute.Value, KeyCode.Up);
                                        foundKeyCode = true;
                                    }
                                    else if (string.Equals (triggerValue, "PgUp", System.StringComparison.OrdinalIgnoreCase) 
                                        || string.Equals (triggerValue, "PageUp", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        // PgUp and PageUp both bind Prior; PgDn and PageDown bind
                                        // Next in the same way below.
                                        inputHandler.AddKeyboardBinding (idAttribute.Value, KeyCode.Prior);
                                        foundKeyCode = true;
                                    }
                                    else if (string.Equals (triggerValue, "LeftArrow", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddKeyboardBinding (idAttribute.Value, KeyCode.Left);
                                        foundKeyCode = true;
                                    }
                                    else if (string.Equals (triggerValue, "RightArrow", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddKeyboardBinding (idAttribute.Value, KeyCode.Right);
                                        foundKeyCode = true;
                                    }
                                    else if (string.Equals (triggerValue, "DownArrow", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddKeyboardBinding (idAttribute.Value, KeyCode.Down);
                                        foundKeyCode = true;
                                    }
                                    else if (string.Equals (triggerValue, "PgDn", System.StringComparison.OrdinalIgnoreCase) 
                                        || string.Equals (triggerValue, "PageDown", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddKeyboardBinding (idAttribute.Value, KeyCode.Next);
                                        foundKeyCode = true;
                                    }
                                    else if (string.Equals (triggerValue, "LeftWin", System.StringComparison.OrdinalIgnoreCase) 
                                        || string.Equals (triggerValue, "LWindows", System.StringComparison.OrdinalIgnoreCase)
                                        || string.Equals (triggerValue, "LeftWindows", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddKeyboardBinding (idAttribute.Value, KeyCode.LWin);
                                        foundKeyCode = true;
                                    }
                                    else if (string.Equals (triggerValue, "RightWin", System.StringComparison.OrdinalIgnoreCase) 
                                        || string.Equals (triggerValue, "RWindows", System.StringComparison.OrdinalIgnoreCase)
                                        || string.Equals (triggerValue, "RightWindows", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddKeyboardBinding (idAttribute.Value, KeyCode.RWin);
                                        foundKeyCode = true;
                                    }
                                }
                                // If did not find it at all, skip this binding.
                                if (!foundKeyCode)
                                {
                                    // The message names the element and its id, e.g. "Skipping
                                    // KeyboardBinding:Jump: Invalid trigger attribute" for a
                                    // trigger that matched neither pass.
                                    System.Console.Out.WriteLine (string.Format ("Skipping {0}:{1}: Invalid trigger attribute",
                                        node.Name, idAttribute.Value));
                                    // Inside a switch, continue applies to the enclosing foreach
                                    // and moves on to the next child node. Because nothing follows
                                    // the switch in the loop body, the outcome is the same as
                                    // reaching the break.
                                    continue;
                                }
                                // A C# case section must not fall through into the next, so each
                                // section here ends in break or continue.
                                break;
                            }
                            
                            // Mouse triggers can name either a button or an axis. MouseButton
                            // member names are tried first, then a table that sends axis spellings
                            // to AddMouseAxisBinding and button spellings to
                            // AddMouseButtonBinding.
                            case "MouseBinding":
                            {   // Find a matching mouse button in the Enum.  First, try the name from our schema.
                                bool foundMouseButton = false;
                                // Unlike the keyboard pass, values are walked here, and each one
                                // is compared against the single name that GetName returns for it.
                                foreach (MouseButton mouseButton in mouseButtons)
                                {
                                    // The foreach casts each boxed value from GetValues to
                                    // MouseButton, and GetName turns it back into text for the
                                    // comparison.
                                    string mouseButtonName = System.Enum.GetName (typeof(MouseButton), mouseButton);
                                    if (string.Equals (triggerAttribute.Value, mouseButtonName, System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddMouseButtonBinding (idAttribute.Value, mouseButton);
                                        foundMouseButton = true;
                                        break;
                                    }
                                }
                                // If we did not find it, try some other names for the mouse axes and buttons.
                                if (!foundMouseButton)
                                {
                                    // As with the keyboard table, these spellings are tried only
                                    // after no MouseButton name matched.
                                    var triggerValue = triggerAttribute.Value;
                                    // The single letters use the default ordinal comparison, which
                                    // is case-sensitive, so both cases are listed; the longer
                                    // spellings ignore case. A trigger of "xaxis" therefore binds
                                    // Axis.X, and so do "x" and "X".
                                    if (string.Equals (triggerValue, "x") 
                                        || string.Equals (triggerValue, "X") 
                                        || string.Equals (triggerValue, "AxisX", System.StringComparison.OrdinalIgnoreCase)
                                        || string.Equals (triggerValue, "XAxis", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        // Math here resolves to the Engine.Math namespace, which
                                        // is nearer than System.Math from inside Engine.Input, so
                                        // Math.Axis is that namespace's Axis type.
                                        inputHandler.AddMouseAxisBinding (idAttribute.Value, Math.Axis.X);
                                        foundMouseButton = true;
                                    }
                                    else if (string.Equals (triggerValue, "y") 
                                        || string.Equals (triggerValue, "Y") 
                                        || string.Equals (triggerValue, "AxisY", System.StringComparison.OrdinalIgnoreCase)
                                        || string.Equals (triggerValue, "YAxis", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddMouseAxisBinding (idAttribute.Value, Math.Axis.Y);
                                        foundMouseButton = true;
                                    }
                                    else if (string.Equals (triggerValue, "z") 
                                        || string.Equals (triggerValue, "Z") 
                                        || string.Equals (triggerValue, "AxisZ", System.StringComparison.OrdinalIgnoreCase)
                                        || string.Equals (triggerValue, "ZAxis", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddMouseAxisBinding (idAttribute.Value, Math.Axis.Z);
                                        foundMouseButton = true;
                                    }
                                    else if (string.Equals (triggerValue, "LButton", System.StringComparison.OrdinalIgnoreCase) 
                                        || string.Equals (triggerValue, "LeftButton", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        // LButton/LeftButton, RButton/RightButton and
                                        // MButton/MiddleButton map to the Left, Right and Middle
                                        // members, in any casing.
                                        inputHandler.AddMouseButtonBinding (idAttribute.Value, MouseButton.Left);
                                        foundMouseButton = true;
                                    }
                                    else if (string.Equals (triggerValue, "RButton", System.StringComparison.OrdinalIgnoreCase) 
                                        || string.Equals (triggerValue, "RightButton", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddMouseButtonBinding (idAttribute.Value, MouseButton.Right);
                                        foundMouseButton = true;
                                    }
                                    else if (string.Equals (triggerValue, "MButton", System.StringComparison.OrdinalIgnoreCase) 
                                        || string.Equals (triggerValue, "MiddleButton", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        inputHandler.AddMouseButtonBinding (idAttribute.Value, MouseButton.Middle);
                                        foundMouseButton = true;
                                    }
                                }
                                // If did not find it at all, skip this binding.
                                if (!foundMouseButton)
                                {
                                    // Same report as in the keyboard case, naming MouseBinding and
                                    // the id.
                                    System.Console.Out.WriteLine (string.Format ("Skipping {0}:{1}: Invalid trigger attribute",
                                        node.Name, idAttribute.Value));
                                    // Moves on to the next child node, as in the keyboard case.
                                    continue;
                                }
                                break;
                            }


                            // Controller triggers are a word followed by an optional decimal
                            // number. Axis and Button take the number as an axis or button index,
                            // and the eight direction words pass it along with a DPadDirection.
                            // The optional index attribute picks which controller.
                            case "ControllerBinding":
                            {   // Get the controller index, or zero if none is specified.
                                bool foundController = false;
                                // Controller 0 is used when the index attribute is absent.
                                int controllerIndex = 0;
                                var indexAttribute = node.Attributes["index"];
                                if (indexAttribute != null)
                                {
                                    // The invariant culture keeps parsing independent of the
                                    // machine's locale. A non-numeric or out-of-range value makes
                                    // int.Parse throw, and nothing here catches it, so the whole
                                    // load stops at this element while bindings already added stay
                                    // registered. A signed value such as "-1" parses and is passed
                                    // on unchanged.
                                    controllerIndex = int.Parse (indexAttribute.Value, CultureInfo.InvariantCulture);
                                }
                                // The axis or button index is given as a suffix in the schema.
                                // Consume a numeric suffix (a string of digits terminated by a non-numeric character).
                                var triggerValue = triggerAttribute.Value;
                                // Holds the number built from the trailing digits. It stays 0 when
                                // the trigger has none, so "Axis" binds the same as "Axis0".
                                int suffixNumber = 0;
                                // Place value of the next digit read. Digits are consumed right to
                                // left, so this grows tenfold each step.
                                int suffixMultiplier = 1;
                                while (triggerValue.Length > 0 
                                    && triggerValue[triggerValue.Length - 1] >= '0' 
                                    && triggerValue[triggerValue.Length - 1] <= '9')
                                {
                                    // Worked example for "Button12": the first pass reads '2',
                                    // giving 2 with multiplier 10. The second reads '1', giving 2
                                    // + 10 = 12 with multiplier 100. Then 'n' ends the loop with
                                    // "Button" left. Only ASCII '0' to '9' count as digits.
                                    suffixNumber += suffixMultiplier * (triggerValue[triggerValue.Length - 1] - '0');
                                    suffixMultiplier *= 10;
                                    // Dropping the last character each step shrinks the string
                                    // until a non-digit or an empty string ends the loop. A
                                    // trigger made only of digits ends empty, matches no word
                                    // below, and is skipped.
                                    triggerValue = triggerValue.Remove (triggerValue.Length - 1);
                                }
                                // The remaining word is matched ignoring case, so "axis3" and
                                // "AXIS3" both bind axis 3.
                                if (string.Equals (triggerValue, "Axis", System.StringComparison.OrdinalIgnoreCase))
                                {
                                    inputHandler.AddControllerAxisBinding (idAttribute.Value, controllerIndex, suffixNumber);
                                    foundController = true;
                                }
                                else if (string.Equals (triggerValue, "Button", System.StringComparison.OrdinalIgnoreCase))
                                {
                                    // Button triggers pass three arguments. The direction branches
                                    // below call an overload that also takes a DPadDirection.
                                    inputHandler.AddControllerButtonBinding (idAttribute.Value, controllerIndex, suffixNumber);
                                    foundController = true;
                                }
                                else if (string.Equals (triggerValue, "North", System.StringComparison.OrdinalIgnoreCase) 
                                    || string.Equals (triggerValue, "Up", System.StringComparison.OrdinalIgnoreCase))
                                {
                                    // Each compass word and its arrow synonym are equivalent:
                                    // "Up2" and "North2" both pass index 2 with
                                    // DPadDirection.North.
                                    inputHandler.AddControllerButtonBinding (idAttribute.Value, controllerIndex, 
                                        suffixNumber, DPadDirection.North);
                                    foundController = true;
                                }
                                else if (string.Equals (triggerValue, "South", System.StringComparison.OrdinalIgnoreCase) 
                                    || string.Equals (triggerValue, "Down", System.StringComparison.OrdinalIgnoreCase))
                                {
                                    inputHandler.AddControllerButtonBinding (idAttribute.Value, controllerIndex, 
                                        suffixNumber, DPadDirection.South);
                                    foundController = true;
                                }
                                else if (string.Equals (triggerValue, "East", System.StringComparison.OrdinalIgnoreCase) 
                                    || string.Equals (triggerValue, "Right", System.StringComparison.OrdinalIgnoreCase))
                                {
                                    inputHandler.AddControllerButtonBinding (idAttribute.Value, controllerIndex, 
                                        suffixNumber, DPadDirection.East);
                                    foundController = true;
                                }
                                else if (string.Equals (triggerValue, "West", System.StringComparison.OrdinalIgnoreCase) 
                                    || string.Equals (triggerValue, "Left", System.StringComparison.OrdinalIgnoreCase))
                                {
                                    inputHandler.AddControllerButtonBinding (idAttribute.Value, controllerIndex, 
                                        suffixNumber, DPadDirection.West);
                                    foundController = true;
                                }
                                else if (string.Equals (triggerValue, "NorthEast", System.StringComparison.OrdinalIgnoreCase) 
                                    || string.Equals (triggerValue, "UpRight", System.StringComparison.OrdinalIgnoreCase)
                                    || string.Equals (triggerValue, "RightUp", System.StringComparison.OrdinalIgnoreCase))
                                {
                                    // Diagonals accept the compass form and the arrow words in
                                    // either order, so "UpRight" and "RightUp" give the same
                                    // NorthEast binding.
                                    inputHandler.AddControllerButtonBinding (idAttribute.Value, controllerIndex, 
                                        suffixNumber, DPadDirection.NorthEast);
                                    foundController = true;
                                }
                                else if (string.Equals (triggerValue, "SouthEast", System.StringComparison.OrdinalIgnoreCase) 
                                    || string.Equals (triggerValue, "DownRight", System.StringComparison.OrdinalIgnoreCase)
                                    || string.Equals (triggerValue, "RightDown", System.StringComparison.OrdinalIgnoreCase))
                                {
                                    inputHandler.AddControllerButtonBinding (idAttribute.Value, controllerIndex, 
                                        suffixNumber, DPadDirection.SouthEast);
                                    foundController = true;
                                }
                                else if (string.Equals (triggerValue, "NorthWest", System.StringComparison.OrdinalIgnoreCase) 
                                    || string.Equals (triggerValue, "UpLeft", System.StringComparison.OrdinalIgnoreCase)
                                    || string.Equals (triggerValue, "LeftUp", System.StringComparison.OrdinalIgnoreCase))
                                {
                                    inputHandler.AddControllerButtonBinding (idAttribute.Value, controllerIndex, 
                                        suffixNumber, DPadDirection.NorthWest);
                                    foundController = true;
                                }
                                else if (string.Equals (triggerValue, "SouthWest", System.StringComparison.OrdinalIgnoreCase) 
                                    || string.Equals (triggerValue, "DownLeft", System.StringComparison.OrdinalIgnoreCase)
                                    || string.Equals (triggerValue, "LeftDown", System.StringComparison.OrdinalIgnoreCase))
                                {
                                    inputHandler.AddControllerButtonBinding (idAttribute.Value, controllerIndex, 
                                        suffixNumber, DPadDirection.SouthWest);
                                    foundController = true;
                                }
                                // If did not find it at all, skip this binding.
                                if (!foundController)
                                {
                                    // Unlike the other two cases there is no continue here. The
                                    // break below ends the switch, which is the last statement in
                                    // the loop body anyway.
                                    System.Console.Out.WriteLine (string.Format ("Skipping {0}:{1}: Invalid trigger attribute",
                                        node.Name, idAttribute.Value));
                                }
                                break;
                            }
                        }
                    }
                    else
                    {   // Missing attributes.
                        // When the id is missing the message cannot name the binding, so it gives
                        // only the element name; otherwise the trigger is the missing piece.
                        if (idAttribute == null)
                            System.Console.Out.WriteLine (string.Format ("Skipping {0}: No id attribute", node.Name));
                        else
                            System.Console.Out.WriteLine (string.Format ("Skipping {0}:{1}: No trigger attribute", 
                                node.Name, idAttribute.Value));
                    }
                }
            }
        }

        /// <summary>
        /// The four loaders differ only in how the XML is read in. Each parses it fully into memory
        /// first, so the document is checked for well-formedness before any binding is added.
        /// </summary>
        public static void LoadBindings (InputHandler inputHandler, XmlReader reader)
        {
            XmlDocument document = new XmlDocument ();
            // A null resolver stops the document from fetching external DTDs or entities, so
            // loading reads only what the reader supplies.
            document.XmlResolver = null;
            // Load throws XmlException on malformed input, before any handler call is made.
            document.Load (reader); 
            XmlElement rootElement = document.DocumentElement;
            // Checks DocumentElement, the single top-level element, before its name is read.
            if (rootElement == null)
                throw new System.IO.InvalidDataException ("No root element");
            // The name check is ordinal and case-sensitive, so only a root spelled exactly
            // Bindings is accepted. Anything else throws InvalidDataException and nothing is
            // bound.
            if (rootElement.Name != "Bindings")
                throw new System.IO.InvalidDataException ("Invalid root element: " + rootElement.Name);

            // Hands the checked root to the XmlNode overload, which does the work for each
            // element.
            LoadBindings (inputHandler, rootElement);
        }

        /// <summary>
        /// Same steps as the XmlReader overload, but reading characters from a TextReader, so the
        /// text is already decoded when XmlDocument sees it.
        /// </summary>
        public static void LoadBindings (InputHandler inputHandler, System.IO.TextReader reader)
        {
            XmlDocument document = new XmlDocument ();
            document.XmlResolver = null;
            document.Load (reader); 
            XmlElement rootElement = document.DocumentElement;
            if (rootElement == null)
                throw new System.IO.InvalidDataException ("No root element");
            if (rootElement.Name != "Bindings")
                throw new System.IO.InvalidDataException ("Invalid root element: " + rootElement.Name);

            LoadBindings (inputHandler, rootElement);
        }
        
        /// <summary>
        /// Given bytes, XmlDocument works out the encoding itself from the byte order mark or the
        /// XML declaration.
        /// </summary>
        public static void LoadBindings (InputHandler inputHandler, System.IO.Stream stream)
        {
            XmlDocument document = new XmlDocument ();
            document.XmlResolver = null;
            document.Load (stream); 
            XmlElement rootElement = document.DocumentElement;
            if (rootElement == null)
                throw new System.IO.InvalidDataException ("No root element");
            if (rootElement.Name != "Bindings")
                throw new System.IO.InvalidDataException ("Invalid root element: " + rootElement.Name);

            LoadBindings (inputHandler, rootElement);
        }

        /// <summary>
        /// Opens the file itself, whereas the other overloads read from a source the caller
        /// provides.
        /// </summary>
        public static void LoadBindings (InputHandler inputHandler, string path)
        {
            XmlDocument document = new XmlDocument ();
            document.XmlResolver = null;
            // The using block disposes the stream as soon as Load returns or throws. The document
            // is held in memory, so the root checks after it do not need the file open.
            using (var stream = FileSystem.BufferedFileStream.OpenRead (path))
                document.Load (stream);
            XmlElement rootElement = document.DocumentElement;
            if (rootElement == null)
                throw new System.IO.InvalidDataException ("No root element");
            if (rootElement.Name != "Bindings")
                throw new System.IO.InvalidDataException ("Invalid root element: " + rootElement.Name);

            // From here the path overload behaves exactly like the others.
            LoadBindings (inputHandler, rootElement);
        }

        #endregion

    }

    #endregion

}
