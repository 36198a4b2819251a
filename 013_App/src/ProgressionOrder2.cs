/// <summary>
/// Four orders, Lrcp, Rlcp, Rpcl and Pcrl, numbered 0 to 3.
/// </summary>
internal enum ProgressionOrder2
{
	Lrcp = 0,
	Rlcp = 1,
	Rpcl = 2,
	Pcrl = 3
}
