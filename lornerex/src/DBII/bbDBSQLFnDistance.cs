/*
 * Builds a SQL distance expression between a fixed point, given as LON and LAT doubles, and a pair
 * of coordinate scripts that can be fields or values. One constructor takes the scripts directly.
 * The other wraps two field names in bbDBSQLField. SetDefaultTableOrAlias forwards the table or
 * alias to both coordinate scripts. ToScript supports only the MSSQL dialect and throws for any
 * other.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace lornerex.DBII
{
    /// <summary>
    /// SQL funkce přímé vzdálenosti (typu Firebird/Postgres)
    /// </summary>
    public class bbDBSQLFnDistance : bbDBSQLFunction
    {
        private double longitud;
        private double latitud;
        private IbbDBSQLScript fieldOrValueLON;
        private IbbDBSQLScript fieldOrValueLAT;

        /// <summary>
        /// LON zadané souřadnice
        /// </summary>
        public IbbDBSQLScript FieldOrValueLON
        {
            get
            {
                return this.fieldOrValueLON;
            }
        }

        /// <summary>
        /// LAT zadané souřadnice
        /// </summary>
        public IbbDBSQLScript FieldOrValueLAT
        {
            get
            {
                return this.fieldOrValueLAT;
            }
        }

        /// <summary>
        /// Stores both scripts without a null check. A null here fails later in
        /// SetDefaultTableOrAlias or ToScript.
        /// </summary>
        public bbDBSQLFnDistance(IbbDBSQLScript fieldOrValueLON, IbbDBSQLScript fieldOrValueLAT, double LON, double LAT)
        {
            this.longitud = LON;
            this.latitud = LAT;
            this.fieldOrValueLON = fieldOrValueLON;
            this.fieldOrValueLAT = fieldOrValueLAT;
        }

        public bbDBSQLFnDistance(string lonFieldName, string latFieldName, double LON, double LAT)
        {
            this.longitud = LON;
            this.latitud = LAT;
            this.fieldOrValueLON = new bbDBSQLField(lonFieldName);
            this.fieldOrValueLAT = new bbDBSQLField(latFieldName);
        }

        /// <summary>
        /// Nastaví výchozí jméno tabulky nebo aliasu k parametrům
        /// </summary>
        public override void SetDefaultTableOrAlias(string defTableOrAlias)
        {
            this.fieldOrValueLON.SetDefaultTableOrAlias(defTableOrAlias);
            this.fieldOrValueLAT.SetDefaultTableOrAlias(defTableOrAlias);
        }



        /// <summary>
        /// Vrací příkaz SQL
        /// </summary>
        public override void ToScript(StringBuilder bld, bbDBSQLParamList plist, bbDBSQLDialect dialect)
        {
            if (dialect == bbDBSQLDialect.MSSQL)
            { 
                bld.Append(d.dp.큧큃());

                // The latitude script is written twice, here and again after the longitude script.
                // Any parameters it adds therefore go through plist twice.
                this.fieldOrValueLAT.ToScript(bld, plist, dialect);

                bld.Append(d.dp.퀸());
                // The coordinates are formatted with the invariant culture, so the decimal
                // separator is always a dot. For example, 50.08 is never written as "50,08" under
                // a culture that uses a comma.
                bld.Append(this.latitud.ToString(d.dp.큧퀦(), CultureInfo.InvariantCulture));
                bld.Append(d.dp.큧퀪());
                bld.Append(this.longitud.ToString(d.dp.큧퀦(), CultureInfo.InvariantCulture));
                bld.Append(d.dp.퀸());

                this.fieldOrValueLON.ToScript(bld, plist, dialect);

                bld.Append(d.dp.큧큤());

                this.fieldOrValueLAT.ToScript(bld, plist, dialect);

                bld.Append(d.dp.큧큌());
            }
            else
                throw new Exception(d.dp.큧큜());
        }
    }
}
