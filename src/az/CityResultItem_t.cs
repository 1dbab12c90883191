/*
 * Wraps one city search result as city, state and country strings plus a locale, and compares
 * results with that locale's string comparison. CompareTo orders by city, then state, then
 * country, and both Equals overloads treat a zero comparison as equal. Name formats the three
 * parts once and caches the text. Disposing releases the locale and the three identifiers.
 */
using System;

using Native;

namespace az
{
	unsafe internal class CityResultItem_t : IComparable<CityResultItem_t>, IEquatable<CityResultItem_t>, IDisposable
	{
		private string mName;
		private readonly DeviceIdentifier mCity;
		private readonly DeviceIdentifier mState;
		private readonly DeviceIdentifier mCountry;
		private readonly NativeLocaleHandle mLocale;
		
		#region IComparable<CityResultItem_t>
		/// <summary>
		/// Each later field is compared only on a tie; for example, two results with city Paris are
		/// ordered by their states. The locale used is this item's, not aOther's.
		/// </summary>
		public virtual int CompareTo(CityResultItem_t aOther)
		{
			int result;
			result = Module1.CompareStrings(Module1.ToManagedString(City), Module1.ToManagedString(aOther.City), NativeLocaleHandle.op_PointerDereference(mLocale));
			if(result == 0)
			{
				result = Module1.CompareStrings(Module1.ToManagedString(State), Module1.ToManagedString(aOther.State), NativeLocaleHandle.op_PointerDereference(mLocale));
				if(result == 0)
				{
					result = Module1.CompareStrings(Module1.ToManagedString(Country), Module1.ToManagedString(aOther.Country), NativeLocaleHandle.op_PointerDereference(mLocale));
				}
			}
			return result;
		}
		#endregion
		
		#region IEquatable<CityResultItem_t>
		public override bool Equals(Object aOther)
		{
			bool result;
			// Null or an object of any other type gives false.
			CityResultItem_t cityFound = (aOther as CityResultItem_t);
			if(cityFound == null)
			{
				result = false;
			}
			else
			{
				result = (CompareTo(cityFound) == 0);
			}
			return result;
		}
		
		public virtual bool Equals(CityResultItem_t aOther)
		{
			bool result;
			if(aOther == null)
			{
				result = false;
			}
			else
			{
				result = (CompareTo(aOther) == 0);
			}
			return result;
		}
		
		/// <summary>
		/// Hashes the formatted Name rather than the locale-compared fields.
		/// </summary>
		public override int GetHashCode()
		{
			return Name.GetHashCode();
		}
		#endregion

		public string Name
		{
			get
			{
				// An empty cached name is rebuilt, so a format that returns empty is retried on
				// every read.
				if(string.IsNullOrEmpty(mName))
				{
					 mName = Module1.FormatCityStateCountry(Module1.ToManagedString(DeviceIdentifier.op_PointerDereference(mCity)), Module1.ToManagedString(DeviceIdentifier.op_PointerDereference(mState)), Module1.ToManagedString(DeviceIdentifier.op_PointerDereference(mCountry)));
				}
				return mName;
			}
		}
		
		public NativeStd.NativeString* City { get { return DeviceIdentifier.op_PointerDereference(mCity); } }

		public NativeStd.NativeString* State { get { return DeviceIdentifier.op_PointerDereference(mState); } }

		public NativeStd.NativeString* Country { get { return DeviceIdentifier.op_PointerDereference(mCountry); } }

		public void ReleaseManagedResources()
		{
		}
		
		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				// Each nested finally lets the remaining handles be disposed even if an earlier
				// Dispose throws. The order is locale, country, state, city.
				try
				{
					ReleaseManagedResources();
				}
				finally
				{
					try
					{
						mLocale.Dispose();
					}
					finally
					{
						try
						{
							mCountry.Dispose();
						}
						finally
						{
							try
							{
								mState.Dispose();
							}
							finally
							{
								try
								{
									mCity.Dispose();
								}
								finally
								{
								}
							}
						}
					}
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
