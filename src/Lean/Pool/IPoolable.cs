/*
 * Callbacks a pooled object receives when it is spawned and when it is despawned.
 */
namespace Lean.Pool
{
    public interface IPoolable
    {
        void OnSpawn();

        void OnDespawn();
    }
}
