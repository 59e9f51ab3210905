// Stand-in for the Unity engine: events holding a list of callbacks.
using System;
namespace UnityEngine.Events;

[Serializable]
public class UnityEvent {
  UnityAction calls;
  public void AddListener(UnityAction call) => calls += call;
  public void RemoveListener(UnityAction call) => calls -= call;
  /// <summary>
  /// Clears every listener here; Unity's version keeps persistent listeners set in the editor.
  /// </summary>
  public void RemoveAllListeners() => calls = null;
  public void Invoke() => calls?.Invoke();
}

[Serializable]
public class UnityEvent<T0> {
  UnityAction<T0> calls;
  public void AddListener(UnityAction<T0> call) => calls += call;
  public void RemoveListener(UnityAction<T0> call) => calls -= call;
  public void RemoveAllListeners() => calls = null;
  public void Invoke(T0 arg0) => calls?.Invoke(arg0);
}
