// Stand-in for the command entry of the native net calculation modules, which are not part of this
// repository: records each command it is started with.
internal partial class Module1
{
    internal static unsafe void StartNetCalc(CADWrapper.enModuletype moduleType, char* command, char* option)
    {
        NativeUi.Record($"net calculation {moduleType}: {new string(command)} {new string(option)}".TrimEnd());
    }
}
