// Stand-in for the Unity engine: a part attached to a GameObject.
using System;
namespace UnityEngine;

public class Component : Object {
  public GameObject gameObject { get; internal set; }
  public Transform transform => gameObject.transform;
  public override string name { get => gameObject.name; set => gameObject.name = value; }
  public Component GetComponent(Type type) => gameObject.GetComponent(type);
  public T GetComponent<T>() => gameObject.GetComponent<T>();
  public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
}
