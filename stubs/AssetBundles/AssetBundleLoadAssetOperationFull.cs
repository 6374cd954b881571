// Stand-in for the AssetBundleLoadAssetOperationFull class of Unity's asset bundle sample: it asks
// the loaded bundle for one asset and is done when that request is.
using UnityEngine;

namespace AssetBundles
{
	public class AssetBundleLoadAssetOperationFull : AssetBundleLoadAssetOperation
	{
		protected string m_AssetBundleName;
		protected string m_AssetName;
		protected System.Type m_Type;
		protected AssetBundleRequest m_Request;

		public AssetBundleLoadAssetOperationFull(string bundleName, string assetName, System.Type type)
		{
			m_AssetBundleName = bundleName;
			m_AssetName = assetName;
			m_Type = type;
		}

		public override T GetAsset<T>()
		{
			return m_Request != null && m_Request.isDone ? m_Request.asset as T : null;
		}

		/// <summary>True while the operation still needs updating.</summary>
		public override bool Update()
		{
			if (m_Request != null) return false;
			string error;
			LoadedAssetBundle bundle = AssetBundleManager.GetLoadedAssetBundle(m_AssetBundleName, out error);
			if (bundle == null) return true;
			m_Request = bundle.m_AssetBundle.LoadAssetAsync(m_AssetName, m_Type);
			return false;
		}

		public override bool IsDone()
		{
			return m_Request != null && m_Request.isDone;
		}
	}
}
