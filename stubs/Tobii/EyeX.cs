// Stand-in for the Tobii EyeX SDK for Unity: an eye tracker that is absent. The user is never
// present, the gaze point is blank and no component has gaze, so the game takes its mouse paths.
using UnityEngine;
using Tobii.EyeX.Framework;

namespace Tobii.EyeX.Framework
{
	public enum GazePointDataMode { LightlyFiltered, Unfiltered }
}

namespace Tobii.EyeX.Client
{
	internal static class NamespaceMarker { }
}

public enum EyeXUserPresence { Unknown, Present, NotPresent }

public struct EyeXGazePoint
{
	public Vector2 Screen;
}

public interface IEyeXDataProvider<T>
{
	T Last { get; }
	void Start();
	void Stop();
}

public class EyeXHost
{
	static EyeXHost instance;

	class GazePointProvider : IEyeXDataProvider<EyeXGazePoint>
	{
		public EyeXGazePoint Last { get { return new EyeXGazePoint(); } }
		public void Start() { }
		public void Stop() { }
	}

	public static EyeXHost GetInstance() { return instance ?? (instance = new EyeXHost()); }
	public EyeXUserPresence UserPresence { get { return EyeXUserPresence.NotPresent; } }
	public IEyeXDataProvider<EyeXGazePoint> GetGazePointDataProvider(GazePointDataMode mode) { return new GazePointProvider(); }
}

public class GazeAwareComponent : MonoBehaviour
{
	public bool HasGaze { get { return false; } }
}
