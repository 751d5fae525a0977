/// <summary>
/// Parameterless callback signatures returning nothing, a bool, or an AmPack.
/// </summary>
public delegate void FunctionPointer();

public delegate bool FunctionPointerBool();

public delegate AmPack FunctionPointerAmPack();
