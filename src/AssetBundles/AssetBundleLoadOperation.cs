using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.Networking;

namespace AssetBundles
{
	/// <summary>
	/// Lets a coroutine `yield return` this operation. MoveNext stays true until IsDone, and
	/// Current is null, so Unity resumes the coroutine once per frame until then.
	/// </summary>
	public abstract class AssetBundleLoadOperation : IEnumerator
	{
		public object Current
		{
			get
			{
				return null;
			}
		}

		public bool MoveNext()
		{
			return !IsDone();
		}

		public void Reset()
		{
		}

		/// <summary>
		/// Returns true while the operation still needs further Update calls and false once it is
		/// finished.
		/// </summary>
		abstract public bool Update();

		abstract public bool IsDone();
	}

	public abstract class AssetBundleLoadAssetOperation : AssetBundleLoadOperation
	{
		abstract public T GetAsset<T> () where T : UnityEngine.Object;
	}

	/// <summary>
	/// Stands in for a loaded asset: it is done at once and never needs updating.
	/// </summary>
	public class AssetBundleLoadAssetOperationSimulation : AssetBundleLoadAssetOperation
	{
		UnityEngine.Object m_SimulatedObject;

		public AssetBundleLoadAssetOperationSimulation (UnityEngine.Object simulatedObject)
		{
			m_SimulatedObject = simulatedObject;
		}

		public override T GetAsset<T> ()
		{
			// `as` gives null when the object is not a T.
			return m_SimulatedObject as T;
		}

		public override bool Update ()
		{
			return false;
		}

		public override bool IsDone ()
		{
			return true;
		}
	}

	public class AssetBundleLoadManifestOperation : AssetBundleLoadAssetOperationFull
	{
		// A special case load asset operation class for loading manifest files.
		// This is encapsulated with a class instead of loading it directly, because
		// we want to reuse the update from base class

		public AssetBundleLoadManifestOperation (string bundleName, string assetName, System.Type type)
			: base (bundleName, assetName, type)
		{
		}

		public override bool Update ()
		{
			base.Update ();

			// The manifest is published only after the request has finished. Until then, true
			// keeps the operation in the update loop.
			if (m_Request != null && m_Request.isDone)
			{
				AssetBundleManager.AssetBundleManifestObject = GetAsset<AssetBundleManifest> ();
				return false;
			}
			else
				return true;
		}
	}
}
