// Stand-in for UniTask (not on NuGet).
namespace Cysharp.Threading.Tasks;

public readonly struct UniTask
{
    public static UniTask CompletedTask => default;
}
