/*
 * Keeps named float balance coefficients loaded from the server as a list of {type, value}
 * entries. It returns them by enum type and throws when a type was never loaded.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.AppEngine.Infrascructure.Balance.Base;
using Assets.Scripts.AppEngine.Infrascructure.Balance.ConstAndHelpers;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.AppEngine.Infrascructure.Storages.Base;
using UnityEngine;

namespace Assets.Scripts.AppEngine.Infrascructure.Balance.RefTypesImpl
{
    public class BalanceRepoCoefficients : BaseRepositoryServerSynced<BaseInfrastractureEntity>
    {
        #region Members

        private readonly Dictionary<BalanceCoeffTypeEnum, Single> _dictBalanceCoeffs;
        private const String StrJSONTypeKeyName = "type";
        private const String StrJSONValueKeyName = "value";

        #endregion

        #region Constructors

        public BalanceRepoCoefficients()
        {
            _dictBalanceCoeffs = new Dictionary<BalanceCoeffTypeEnum, float>();
            // The synchronizer is built with the string "balance_coeff" and this repository.
            _Synchronizer = new DataSynchronizer("balance_coeff", this);
        }

        #endregion

        #region Overrides of BaseRepositoryServerSynced<BaseInfrastractureEntity>

        /// <summary>
        /// Clearing first makes each update a full replacement. A type name that is not a
        /// BalanceCoeffTypeEnum member makes Enum.Parse throw, and a repeated type makes Add throw.
        /// </summary>
        public override void UpdateFromJSON(JSONObject obj)
        {
            _dictBalanceCoeffs.Clear();
            foreach (JSONObject json in obj.list)
            {
                   BalanceCoeffTypeEnum type =
                    (BalanceCoeffTypeEnum) Enum.Parse(typeof (BalanceCoeffTypeEnum), json[StrJSONTypeKeyName].str);

                // The invariant culture keeps "0.5" parsing as one half even on devices whose
                // locale uses a comma as the decimal separator.
                Single value = Single.Parse(json[StrJSONValueKeyName].ToString(), System.Globalization.CultureInfo.InvariantCulture);

                _dictBalanceCoeffs.Add(type, value);
            }
        }

        #endregion

        #region Public members



        /// <summary>
        /// TryGetValue turns a missing type into a UnityException that names the type, instead of a
        /// bare KeyNotFoundException.
        /// </summary>
        public Single GetCoeffValueByType(BalanceCoeffTypeEnum type)
        {
            Single valueCoeff = 0 ;

            if(!_dictBalanceCoeffs.TryGetValue(type, out  valueCoeff ))
            {
                throw new UnityEngine.UnityException("There's no coefficient of type - " + type);
            }

            return valueCoeff;
        }
       

        #endregion
    }
}
