// Stand-in for the event object of the native Android plug-in that DataEventHandlerFunction
// belongs to: nothing here sends one.
public class CEvent
{
}
