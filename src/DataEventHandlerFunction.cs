/// <summary>
/// Signature for handlers that take one CEvent and return nothing.
/// </summary>
public delegate void DataEventHandlerFunction(CEvent e);
