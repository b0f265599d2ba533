using TMPro;
using UnityEngine;
 
public class RFInputField : MonoBehaviour
{
   public TMP_InputField inputField;
 
   public string Text
   {
       get => inputField.text;
       set => inputField.text = value;
   }
 
   /// <summary>
   /// Accepts only a single character; any other input is logged and ignored.
   /// </summary>
   public void SendKey(string value)
   {
       // Create a fake event
       Event fakeEvent;
       // "E" is built from an "a" event, then its key code and character are overwritten.
       if (value == "E")
       {
           fakeEvent = Event.KeyboardEvent("a");
           fakeEvent.keyCode = KeyCode.E;
           fakeEvent.character = value[0];
       }
       else if (value.Length == 1)
       {
           fakeEvent = Event.KeyboardEvent(value);
 
           // Uppercase letters add Shift so that the field receives a capital.
           var isUpper = char.IsUpper(value[0]);
               fakeEvent.character = value[0];
               if (isUpper)
               {
                   fakeEvent.modifiers |= EventModifiers.Shift;
               }
 
        }
        else
        {
            // Empty strings also reach this branch.
            Debug.LogError("Ignoring spurious multi-character key value: " + value);
            return;
        }
        
       // Give the fake event to the target input field
       
       inputField.ProcessEvent(fakeEvent);
 
       // Make sure that the text mesh is updated so the new input is visible
       inputField.ForceLabelUpdate();
   }
}
