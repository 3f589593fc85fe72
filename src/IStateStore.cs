/*
 * Gets, sets and checks for a stored ProxyHandle state.
 */
#pragma warning disable 1591

public interface IStateStore {
    ProxyHandle GetState();
    void SetState(ProxyHandle state);
    bool HasState();
}
