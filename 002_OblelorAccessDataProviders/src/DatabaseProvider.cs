/*
 * Hands out one shared DataProvider, built by reflection from the configured database type. The
 * static constructor builds it when the type is first used, so GetInstance runs its host checks
 * and rebuilds only after ResetDbProvider clears the field.
 */
using System;
using System.Web;
using Oblelor.Common;
using Oblelor.Common.Config;

namespace Oblelor.AccessDataProviders
{
	public class DatabaseProvider
	{
		private const string AnyHostMode = "ANY_HOST";
		private const string ExactHostMode = "EXACT_HOST";
		private const string DomainSuffixMode = "DOMAIN_SUFFIX";

		private static DataProvider _provider;
		private static object _lock;

		static DatabaseProvider()
		{
			_provider = null;
			_lock = new object();
			InitDbProvider();
		}

		private DatabaseProvider()
		{
		}

		/// <summary>
		/// 初始化DbProvider，通过反射获取对应DbType的DataProvider。
		/// </summary>
		private static void InitDbProvider()
		{
			try
			{
				// DbType "Access" gives "Oblelor.AccessDataProviders.DataProvider", matched ignoring
				// case.
				// An unknown type gives null, which CreateInstance rejects, surfacing as the
				// exception below.
				_provider = (DataProvider)Activator.CreateInstance(Type.GetType(string.Format("Oblelor.{0}DataProviders.DataProvider", (string) SiteDataConfigs.GetDbType), false, true));
			}
			catch
			{
				throw new Exception("无法获取对应的DataProvider，请检测配置文件");
			}
		}

		/// <summary>
		/// 用静态方法返回唯一实例。
		/// </summary>
		/// <returns></returns>
		public static DataProvider GetInstance()
		{
			// Testing null outside and again inside the lock lets only one thread rebuild the
			// provider after a reset.
			if (_provider == null)
			{
				lock (_lock)
				{
					var b = SiteBaseConfigs.GetBaseConfig();
					if (b.UserHost == string.Empty)
					{
						ResponseHelper.WriteEnd("");
					}
					//验证授权码
					string license = string.Empty;
					try
					{
						// The first six characters are skipped before decrypting; the result is
						// split on '|' into host, suffix and mode fields.
						license = Public.Decrypt(b.UserHost.Substring(6), 73 + "/2+sladjfladfl+fa23klnak/93290542");
					}
					catch
					{
						ResponseHelper.WriteEnd("");
					}
					var allowHost = license.Split('|');
					string baseHost = HttpContext.Current.Request.ServerVariables.Get("HTTP_HOST").ToString();
					string currentHost = HttpContext.Current.Request.Url.Host.ToLower();
					//验证域名
					if (allowHost[2] != AnyHostMode)
					{
						bool verify = true;
						if (allowHost[2] == ExactHostMode)
						{
							// With mode EXACT_HOST and field 0 "a.com", only a raw HTTP_HOST of
							// exactly "a.com" passes, so case and any port count.
							verify = baseHost == allowHost[0];
						}
						if (!verify)
						{
							ResponseHelper.WriteEnd("");
						}
						else
						{
							if (allowHost[2] == DomainSuffixMode)
							{
								// Compares the lowercased URL host, so an uppercase suffix field
								// never matches.
								verify = currentHost.EndsWith(allowHost[1]);
							}
							if (!verify)
							{
								ResponseHelper.WriteEnd("");
							}
						}
					}
					if (_provider == null)
					{
						InitDbProvider();
					}
				}
			}
			return _provider;
		}
		/// <summary>
		/// 重置DbProvider
		/// </summary>
		public static void ResetDbProvider()
		{
			// The next GetInstance call then repeats the host checks and rebuilds the provider.
			_provider = null;
		}
	}
}
