/*
 * Holds the database setting and a search-criteria object that widgets build their data from. The
 * criteria move in and out as byte arrays through PersistenceUtil.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using System.Reflection;

namespace CYDETOR.TelroNex.Widget
{
	public class BaseWidget
	{
		protected DBSetting myDBSetting;
		protected SearchCriteria myCriteria;

		internal BaseWidget(DBSetting dbSetting, Type criteriaType, byte[] criteriaData)
		{
			// IsSubclassOf is strict, so SearchCriteria itself is rejected and only derived types
			// pass.
			if (! criteriaType.IsSubclassOf(typeof(SearchCriteria)))
				throw new ArgumentException ("criteriaType must be a descendant of CYDETOR.TelroNex.SearchFilter.SearchCriteria.", "criteriaType");
			myDBSetting = dbSetting;

			if (criteriaData != null)
				myCriteria = (SearchCriteria)PersistenceUtil.LoadCriteriaFromByteArray(criteriaData);
			// Also reached when the stored bytes load as null; in that case the criteria come from
			// the type's public parameterless constructor.
			if (myCriteria == null)
			{
				ConstructorInfo constructor = criteriaType.GetConstructor(new Type[0]);
				if (constructor == null)
				{
					throw new CannotFindDefaultConstructorException();
				}
				object newObj = constructor.Invoke(new object[0]);
				myCriteria = (SearchCriteria)newObj;
			}
		}

		public virtual BaseWidget Copy ()
		{
			return null;
		}

		public void CopyCriteria(BaseWidget baseWidget)
		{
			if (!this.GetType().Equals(baseWidget.GetType()))
				throw new ArgumentException ("Type not same: baseWidget", "baseWidget");
			SetCriteriaFromByteArray(baseWidget.GetCriteriaByteArray());
		}

		public virtual DialogResult ShowEditCriteriaWindow(IWin32Window owner)
		{
			return DialogResult.None;
		}

		public byte[] GetCriteriaByteArray()
		{
			return PersistenceUtil.SaveCriteriaToByteArray(myCriteria);
		}

		public void SetCriteriaFromByteArray(byte[] criteriaData)
		{
			// Unlike the constructor, there is no default fallback here, so a null load leaves
			// myCriteria null.
			myCriteria = (SearchCriteria)PersistenceUtil.LoadCriteriaFromByteArray(criteriaData);			
		}
	}
}
