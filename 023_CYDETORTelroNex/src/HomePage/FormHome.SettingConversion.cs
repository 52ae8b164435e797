/*
 * Builds, parses and rewrites the home page's function and report-link setting string, then
 * rebuilds or switches module panels from it. The builders write five groups joined by ':', each
 * as a MainGroup name, '#', and a comma-separated entry list, optionally followed by '@' and a
 * second five-group section for report links. ConvertToDisplay splits such a string apart and
 * re-emits it through one of four per-entry converters. These methods use the form's myLink* and
 * myReport* fields as scratch buffers and leave them holding the last lists built, while the
 * remaining handlers rebuild panels and toggle the news button.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data;
using Microsoft.Win32;
using System.ServiceModel.Web;
using System.ServiceModel;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Service;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.RegistryID.Misc;
using System.Web;
using CYDETOR.TelroNex.PASync;
using System.Xml.Serialization;
using System.IO;
using CYDETOR.TelroNex.MainPageOrganizer;

namespace CYDETOR.TelroNex.HomePage {
    public partial class FormHome : Form {
        /// <summary>
        /// Builds the default setting string from every localized entry of the four default
        /// function enums. The entries are used as localized, not passed through a converter. The
        /// report section from ConvertToDisplayReportLinkSetting is appended, so the result has
        /// both halves around '@'.
        /// </summary>
        private string ConvertToDisplayDefaultString() {
            string conversion = "";
            // The loops below append to these fields, so they must start empty; without the reset
            // a second call would add a second copy of each list. myLinkMyFavorite is not reset
            // here and is written out with whatever value it already holds.
            myLinkCustomer = "";
            myLinkSupplier = "";
            myLinkStock = "";
            myLinkBankingGL = "";

            // Join pattern used throughout this file: every element but the last gets a trailing
            // comma. For {"a","b","c"}, i=0 gives "a,", i=1 "a,b," and i=2 "a,b,c". An empty array
            // skips the loop and leaves the field as "".
            string[] arrLinkCustomer = Localizer.GetEnumStrings(typeof(DEFAULTCUSTOMERFUNCTIONSStringId));
            for (int i = 0; i < arrLinkCustomer.Length; i++) {
                if (i != arrLinkCustomer.Length - 1) {
                    myLinkCustomer = myLinkCustomer + arrLinkCustomer[i] + ",";
                } else {
                    myLinkCustomer = myLinkCustomer + arrLinkCustomer[i];
                }
            }

            // Same join, filled from the supplier enum's localized strings.
            string[] arrLinkSupplier = Localizer.GetEnumStrings(typeof(DEFAULTSUPPLIERFUNCTIONSStringId));
            for (int i = 0; i < arrLinkSupplier.Length; i++) {
                if (i != arrLinkSupplier.Length - 1) {
                    myLinkSupplier = myLinkSupplier + arrLinkSupplier[i] + ",";
                } else {
                    myLinkSupplier = myLinkSupplier + arrLinkSupplier[i];
                }
            }

            // Same join, filled from the stock enum's localized strings.
            string[] arrLinkStock = Localizer.GetEnumStrings(typeof(DEFAULTSTOCKFUNCTIONSStringId));
            for (int i = 0; i < arrLinkStock.Length; i++) {
                if (i != arrLinkStock.Length - 1) {
                    myLinkStock = myLinkStock + arrLinkStock[i] + ",";
                } else {
                    myLinkStock = myLinkStock + arrLinkStock[i];
                }
            }

            // Same join, filled from the banking and GL enum's localized strings.
            string[] arrLinkBankingGL = Localizer.GetEnumStrings(typeof(DEFAULTBANKINGANDGLFUNCTIONSStringId));
            for (int i = 0; i < arrLinkBankingGL.Length; i++) {
                if (i != arrLinkBankingGL.Length - 1) {
                    myLinkBankingGL = myLinkBankingGL + arrLinkBankingGL[i] + ",";
                } else {
                    myLinkBankingGL = myLinkBankingGL + arrLinkBankingGL[i];
                }
            }

            // Layout shared with every builder in this file: group name, '#', list, then ':'
            // between groups. With lists "a,b" and "c" for the first two groups, the start reads
            // Customer#a,b:Supplier#c: using the MainGroup values. ConvertToDisplay relies on this
            // order, reading segment 0 as customer through segment 4 as favorites.
            conversion = MainGroup.Customer + "#" + myLinkCustomer + ":";
            conversion = conversion + MainGroup.Supplier + "#" + myLinkSupplier + ":";
            conversion = conversion + MainGroup.Stock + "#" + myLinkStock + ":";
            conversion = conversion + MainGroup.BankingGL + "#" + myLinkBankingGL + ":";
            // The favorites group is last and has no trailing ':', so splitting the functions part
            // on ':' yields exactly five segments when no list contains ':'.
            conversion = conversion + MainGroup.MyFavorite + "#" + myLinkMyFavorite;
            // The report section starts with '@', which ConvertToDisplay uses to separate
            // functions from reports. This call also overwrites the myReport* fields.
            conversion = conversion + ConvertToDisplayReportLinkSetting();

            return conversion;
        }

        /// <summary>
        /// Same layout as ConvertToDisplayDefaultString. Each entry is passed through
        /// SaveStringEnumConversion before joining, and the report half comes from
        /// ConvertToSaveReportLinkSetting. Entry count and order match the display variant, since
        /// both read the same enums.
        /// </summary>
        private string ConvertToSaveDefaultString() {
            string conversion = "";
            // Reset for the same reason as in the display variant. myLinkMyFavorite is again
            // carried over unchanged.
            myLinkCustomer = "";
            myLinkSupplier = "";
            myLinkStock = "";
            myLinkBankingGL = "";

            string[] arrLinkCustomer = Localizer.GetEnumStrings(typeof(DEFAULTCUSTOMERFUNCTIONSStringId));
            for (int i = 0; i < arrLinkCustomer.Length; i++) {
                if (i != arrLinkCustomer.Length - 1) {
                    // Converted per entry, so the join still yields one comma-separated item per
                    // enum string.
                    myLinkCustomer = myLinkCustomer + SaveStringEnumConversion(arrLinkCustomer[i]) + ",";
                } else {
                    myLinkCustomer = myLinkCustomer + SaveStringEnumConversion(arrLinkCustomer[i]);
                }
            }

            string[] arrLinkSupplier = Localizer.GetEnumStrings(typeof(DEFAULTSUPPLIERFUNCTIONSStringId));
            for (int i = 0; i < arrLinkSupplier.Length; i++) {
                if (i != arrLinkSupplier.Length - 1) {
                    myLinkSupplier = myLinkSupplier + SaveStringEnumConversion(arrLinkSupplier[i]) + ",";
                } else {
                    myLinkSupplier = myLinkSupplier + SaveStringEnumConversion(arrLinkSupplier[i]);
                }
            }

            string[] arrLinkStock = Localizer.GetEnumStrings(typeof(DEFAULTSTOCKFUNCTIONSStringId));
            for (int i = 0; i < arrLinkStock.Length; i++) {
                if (i != arrLinkStock.Length - 1) {
                    myLinkStock = myLinkStock + SaveStringEnumConversion(arrLinkStock[i]) + ",";
                } else {
                    myLinkStock = myLinkStock + SaveStringEnumConversion(arrLinkStock[i]);
                }
            }

            string[] arrLinkBankingGL = Localizer.GetEnumStrings(typeof(DEFAULTBANKINGANDGLFUNCTIONSStringId));
            for (int i = 0; i < arrLinkBankingGL.Length; i++) {
                if (i != arrLinkBankingGL.Length - 1) {
                    myLinkBankingGL = myLinkBankingGL + SaveStringEnumConversion(arrLinkBankingGL[i]) + ",";
                } else {
                    myLinkBankingGL = myLinkBankingGL + SaveStringEnumConversion(arrLinkBankingGL[i]);
                }
            }

            // The group order and separators are identical to the display string, so
            // ConvertToDisplay can parse either form.
            conversion = MainGroup.Customer + "#" + myLinkCustomer + ":";
            conversion = conversion + MainGroup.Supplier + "#" + myLinkSupplier + ":";
            conversion = conversion + MainGroup.Stock + "#" + myLinkStock + ":";
            conversion = conversion + MainGroup.BankingGL + "#" + myLinkBankingGL + ":";
            conversion = conversion + MainGroup.MyFavorite + "#" + myLinkMyFavorite;
            // The appended section begins with '@', taken from the save-form report builder.
            conversion = conversion + ConvertToSaveReportLinkSetting();

            return conversion;
        }

        /// <summary>
        /// Builds only the '@' report section from the four report-link enums, passing each entry
        /// through SaveStringEnumConversion. The result is meant to be appended after a functions
        /// section, as ConvertToSaveDefaultString does.
        /// </summary>
        public string ConvertToSaveReportLinkSetting() {
            // The leading '@' is part of the returned value, so callers must not add their own.
            string conversion = "@";
            myReportCustomer = "";
            myReportSupplier = "";
            myReportStock = "";
            myReportBankingGL = "";

            string[] arrReportLinkCustomer = Localizer.GetEnumStrings(typeof(REPORTLINKCUSTOMERStringId));
            for (int i = 0; i < arrReportLinkCustomer.Length; i++) {
                if (i != arrReportLinkCustomer.Length - 1) {
                    myReportCustomer = myReportCustomer + SaveStringEnumConversion(arrReportLinkCustomer[i]) + ",";
                } else {
                    myReportCustomer = myReportCustomer + SaveStringEnumConversion(arrReportLinkCustomer[i]);
                }
            }

            string[] arrReportLinkSupplier = Localizer.GetEnumStrings(typeof(REPORTLINKSUPPLIERStringId));
            for (int i = 0; i < arrReportLinkSupplier.Length; i++) {
                if (i != arrReportLinkSupplier.Length - 1) {
                    myReportSupplier = myReportSupplier + SaveStringEnumConversion(arrReportLinkSupplier[i]) + ",";
                } else {
                    myReportSupplier = myReportSupplier + SaveStringEnumConversion(arrReportLinkSupplier[i]);
                }
            }

            string[] arrReportLinkStock = Localizer.GetEnumStrings(typeof(REPORTLINKSTOCKStringId));
            for (int i = 0; i < arrReportLinkStock.Length; i++) {
                if (i != arrReportLinkStock.Length - 1) {
                    myReportStock = myReportStock + SaveStringEnumConversion(arrReportLinkStock[i]) + ",";
                } else {
                    myReportStock = myReportStock + SaveStringEnumConversion(arrReportLinkStock[i]);
                }
            }

            string[] arrReportLinkBankingGL = Localizer.GetEnumStrings(typeof(REPORTLINKBANKINGGLStringId));
            for (int i = 0; i < arrReportLinkBankingGL.Length; i++) {
                if (i != arrReportLinkBankingGL.Length - 1) {
                    myReportBankingGL = myReportBankingGL + SaveStringEnumConversion(arrReportLinkBankingGL[i]) + ",";
                } else {
                    myReportBankingGL = myReportBankingGL + SaveStringEnumConversion(arrReportLinkBankingGL[i]);
                }
            }

            // The favorites report list is always empty here. The section therefore ends with the
            // MyFavorite name and '#' followed by nothing.
            myReportMyFavorite = "";

            // With report lists "r1" and "r2" for customer and supplier and empty stock and
            // banking lists, the section reads
            // @Customer#r1:Supplier#r2:Stock#:BankingGL#:MyFavorite# using the MainGroup values.
            conversion = conversion + MainGroup.Customer + "#" + myReportCustomer + ":";
            conversion = conversion + MainGroup.Supplier + "#" + myReportSupplier + ":";
            conversion = conversion + MainGroup.Stock + "#" + myReportStock + ":";
            conversion = conversion + MainGroup.BankingGL + "#" + myReportBankingGL + ":";
            conversion = conversion + MainGroup.MyFavorite + "#" + myReportMyFavorite;

            return conversion;
        }

        /// <summary>
        /// Display counterpart of ConvertToSaveReportLinkSetting. It has the same '@' prefix, the
        /// same five groups and an empty favorites list, but entries are the localized strings as
        /// returned.
        /// </summary>
        public string ConvertToDisplayReportLinkSetting() {
            string conversion = "@";

            myReportCustomer = "";
            myReportSupplier = "";
            myReportStock = "";
            myReportBankingGL = "";
            // Fields are reset above because each loop appends to them.
            string[] arrReportLinkCustomer = Localizer.GetEnumStrings(typeof(REPORTLINKCUSTOMERStringId));
            for (int i = 0; i < arrReportLinkCustomer.Length; i++) {
                if (i != arrReportLinkCustomer.Length - 1) {
                    myReportCustomer = myReportCustomer + arrReportLinkCustomer[i] + ",";
                } else {
                    myReportCustomer = myReportCustomer + arrReportLinkCustomer[i];
                }
            }

            string[] arrReportLinkSupplier = Localizer.GetEnumStrings(typeof(REPORTLINKSUPPLIERStringId));
            for (int i = 0; i < arrReportLinkSupplier.Length; i++) {
                if (i != arrReportLinkSupplier.Length - 1) {
                    myReportSupplier = myReportSupplier + arrReportLinkSupplier[i] + ",";
                } else {
                    myReportSupplier = myReportSupplier + arrReportLinkSupplier[i];
                }
            }

            string[] arrReportLinkStock = Localizer.GetEnumStrings(typeof(REPORTLINKSTOCKStringId));
            for (int i = 0; i < arrReportLinkStock.Length; i++) {
                if (i != arrReportLinkStock.Length - 1) {
                    myReportStock = myReportStock + arrReportLinkStock[i] + ",";
                } else {
                    myReportStock = myReportStock + arrReportLinkStock[i];
                }
            }

            string[] arrReportLinkBankingGL = Localizer.GetEnumStrings(typeof(REPORTLINKBANKINGGLStringId));
            for (int i = 0; i < arrReportLinkBankingGL.Length; i++) {
                if (i != arrReportLinkBankingGL.Length - 1) {
                    myReportBankingGL = myReportBankingGL + arrReportLinkBankingGL[i] + ",";
                } else {
                    myReportBankingGL = myReportBankingGL + arrReportLinkBankingGL[i];
                }
            }

            // Cleared so the final group is emitted empty, matching the save variant.
            myReportMyFavorite = "";

            conversion = conversion + MainGroup.Customer + "#" + myReportCustomer + ":";
            conversion = conversion + MainGroup.Supplier + "#" + myReportSupplier + ":";
            conversion = conversion + MainGroup.Stock + "#" + myReportStock + ":";
            conversion = conversion + MainGroup.BankingGL + "#" + myReportBankingGL + ":";
            conversion = conversion + MainGroup.MyFavorite + "#" + myReportMyFavorite;

            return conversion;
        }

        /// <summary>
        /// Parses a setting string into function and report groups, converts every entry with the
        /// converter chosen by typeOfConversion, and rebuilds the string in the same layout. Values
        /// 0 to 3 select StringEnumConversion, StringDefaultConversion, SaveStringEnumConversion
        /// and ReplaceConversion. Any other value converts nothing and returns the group names with
        /// empty lists. The input must have at least four ':' segments before any '@', and at least
        /// four after it when '@' is present, because those indexes are read without length checks.
        /// </summary>
        public string ConvertToDisplay(string myFunctionSetting, int typeOfConversion) {
            int atIndex = -1;
            // arrFunctions is replaced by Split in both branches below. arrReports keeps five
            // empty strings when there is no '@', so every report Length check later fails and no
            // report section is parsed or emitted.
            string[] arrFunctions = new string[5]; string[] arrReports = new string[] { "", "", "", "", "" };
            string[] groupCustomer = null; string[] groupSupplier = null;
            string[] groupStock = null; string[] groupBankingGL = null;
            string[] groupMyFavorite = null;

            string[] saveReportsGroupCustomer = null; string[] saveReportsGroupSupplier = null;
            string[] saveReportsGroupStock = null; string[] saveReportsGroupBankingGL = null;
            string[] saveReportsGroupMyFavorite = null;

            // All ten fields are cleared because the conversion loops append to them. After return
            // they hold the converted lists of this call, which other code on the form may read.
            this.myLinkCustomer = "";
            this.myLinkSupplier = "";
            this.myLinkStock = "";
            this.myLinkBankingGL = "";
            this.myLinkMyFavorite = "";

            this.myReportCustomer = "";
            this.myReportSupplier = "";
            this.myReportStock = "";
            this.myReportBankingGL = "";
            this.myReportMyFavorite = "";

            string saveFunctionsSetting = "";
            string saveReportsSetting = "";
            string saveAllSetting = "";
            string myFunctionString = myFunctionSetting;

            //split the report and function
            atIndex = myFunctionString.IndexOf("@");
            // IndexOf finds the first '@'. Text before it is the functions part and everything
            // after it is the reports part, so "F@R" gives "F" and "R". A trailing '@' leaves an
            // empty reports part, which splits to a single empty segment.
            if (atIndex != -1) {
                string functionString = myFunctionString.Substring(0, atIndex);
                string reportString = myFunctionString.Substring(atIndex + 1, myFunctionString.Length - (atIndex + 1));
                arrFunctions = functionString.Split(':');
                arrReports = reportString.Split(':');
            } else {
                // Without '@' the whole string is the functions part, and arrReports keeps its
                // five empty defaults.
                arrFunctions = myFunctionString.Split(':');
            }

            //split the function according to the group name.
            string[] arrCheckFunctions = arrFunctions[0].Replace(MainGroup.Customer + "#", "").Split(',');
            // Replace removes every occurrence of the group name plus '#', not only the leading
            // one, before splitting on ','. A segment of MainGroup.Customer, '#' and "a,b" gives
            // {"a","b"}. A segment with an empty list gives {""}, one empty entry that still goes
            // through the converter below.
            groupCustomer = arrCheckFunctions;
            string[] arrCheckSupplier = arrFunctions[1].Replace(MainGroup.Supplier + "#", "").Split(',');
            groupSupplier = arrCheckSupplier;
            string[] arrCheckStock = arrFunctions[2].Replace(MainGroup.Stock + "#", "").Split(',');
            groupStock = arrCheckStock;
            string[] arrCheckBankingGL = arrFunctions[3].Replace(MainGroup.BankingGL + "#", "").Split(',');
            groupBankingGL = arrCheckBankingGL;

            // The favorites segment is optional. A four-segment functions part leaves
            // groupMyFavorite null, and the conversion branches check for that before looping.
            if (arrFunctions.Length > 4) {
                string[] arrCheckMyFavorite = arrFunctions[4].Replace(MainGroup.MyFavorite + "#", "").Split(',');
                groupMyFavorite = arrCheckMyFavorite;
            }

            //split the report according to the group name.
            if (arrReports[0].Length > 0) {
                string[] arrToCheckCustomer = arrReports[0].Replace(MainGroup.Customer + "#", "").Split(',');
                saveReportsGroupCustomer = arrToCheckCustomer;
            }

            if (arrReports[1].Length > 0) {
                string[] arrToCheckSupplier = arrReports[1].Replace(MainGroup.Supplier + "#", "").Split(',');
                saveReportsGroupSupplier = arrToCheckSupplier;
            }

            if (arrReports[2].Length > 0) {
                string[] arrToCheckStock = arrReports[2].Replace(MainGroup.Stock + "#", "").Split(',');
                saveReportsGroupStock = arrToCheckStock;
            }
            if (arrReports[3].Length > 0) {
                string[] arrToCheckBankingGL = arrReports[3].Replace(MainGroup.BankingGL + "#", "").Split(',');
                saveReportsGroupBankingGL = arrToCheckBankingGL;
            }

            // The fifth report segment is read only if it exists, so a four-segment reports part
            // leaves the favorites report array null.
            if (arrReports.Length > 4 && arrReports[4].Length > 0) {
                string[] arrToCheckMyFavorite = arrReports[4].Replace(MainGroup.MyFavorite + "#", "").Split(',');
                saveReportsGroupMyFavorite = arrToCheckMyFavorite;
            }

            //Conversion
            if (typeOfConversion == 0) {
                // Same join pattern as the default builders, applied to converted entries. Input
                // {"x",""} becomes the first conversion, a comma, then the conversion of the empty
                // string.
                for (int i = 0; i < groupCustomer.Length; i++) {
                    if (i != groupCustomer.Length - 1) {
                        myLinkCustomer = myLinkCustomer + StringEnumConversion(groupCustomer[i]) + ",";
                    } else {
                        myLinkCustomer = myLinkCustomer + StringEnumConversion(groupCustomer[i]);
                    }
                }

                for (int i = 0; i < groupSupplier.Length; i++) {
                    if (i != groupSupplier.Length - 1) {
                        myLinkSupplier = myLinkSupplier + StringEnumConversion(groupSupplier[i]) + ",";
                    } else {
                        myLinkSupplier = myLinkSupplier + StringEnumConversion(groupSupplier[i]);
                    }
                }

                for (int i = 0; i < groupStock.Length; i++) {
                    if (i != groupStock.Length - 1) {
                        myLinkStock = myLinkStock + StringEnumConversion(groupStock[i]) + ",";
                    } else {
                        myLinkStock = myLinkStock + StringEnumConversion(groupStock[i]);
                    }
                }

                for (int i = 0; i < groupBankingGL.Length; i++) {
                    if (i != groupBankingGL.Length - 1) {
                        myLinkBankingGL = myLinkBankingGL + StringEnumConversion(groupBankingGL[i]) + ",";
                    } else {
                        myLinkBankingGL = myLinkBankingGL + StringEnumConversion(groupBankingGL[i]);
                    }
                }

                // The favorites function list is converted only when a fifth functions segment was
                // parsed. Otherwise myLinkMyFavorite stays "".
                if (groupMyFavorite != null && groupMyFavorite.Length != 0) {
                    for (int i = 0; i < groupMyFavorite.Length; i++) {
                        if (i != groupMyFavorite.Length - 1) {
                            myLinkMyFavorite = myLinkMyFavorite + StringEnumConversion(groupMyFavorite[i]) + ",";
                        } else {
                            myLinkMyFavorite = myLinkMyFavorite + StringEnumConversion(groupMyFavorite[i]);
                        }
                    }
                }

                // This check matches the parse step, so saveReportsGroupCustomer is non-null
                // whenever this loop runs.
                if (arrReports[0].Length > 0) {
                    for (int i = 0; i < saveReportsGroupCustomer.Length; i++) {
                        if (i != saveReportsGroupCustomer.Length - 1) {
                            myReportCustomer = myReportCustomer + StringEnumConversion(saveReportsGroupCustomer[i]) + ",";
                        } else {
                            myReportCustomer = myReportCustomer + StringEnumConversion(saveReportsGroupCustomer[i]);
                        }
                    }
                }

                if (arrReports[1].Length > 0) {
                    for (int i = 0; i < saveReportsGroupSupplier.Length; i++) {
                        if (i != saveReportsGroupSupplier.Length - 1) {
                            myReportSupplier = myReportSupplier + StringEnumConversion(saveReportsGroupSupplier[i]) + ",";
                        } else {
                            myReportSupplier = myReportSupplier + StringEnumConversion(saveReportsGroupSupplier[i]);
                        }
                    }
                }

                if (arrReports[2].Length > 0) {
                    for (int i = 0; i < saveReportsGroupStock.Length; i++) {
                        if (i != saveReportsGroupStock.Length - 1) {
                            myReportStock = myReportStock + StringEnumConversion(saveReportsGroupStock[i]) + ",";
                        } else {
                            myReportStock = myReportStock + StringEnumConversion(saveReportsGroupStock[i]);
                        }
                    }
                }

                if (arrReports[3].Length > 0) {
                    for (int i = 0; i < saveReportsGroupBankingGL.Length; i++) {
                        if (i != saveReportsGroupBankingGL.Length - 1) {
                            myReportBankingGL = myReportBankingGL + StringEnumConversion(saveReportsGroupBankingGL[i]) + ",";
                        } else {
                            myReportBankingGL = myReportBankingGL + StringEnumConversion(saveReportsGroupBankingGL[i]);
                        }
                    }
                }

                // This loop runs when the functions part has a fifth segment and the fifth report
                // entry is non-empty. arrReports[4] is read whenever the first condition holds.
                if ((arrFunctions.Length > 4) && (arrReports[4].Length > 0)) {
                    for (int i = 0; i < saveReportsGroupMyFavorite.Length; i++) {
                        if (i != saveReportsGroupMyFavorite.Length - 1) {
                            myReportMyFavorite = myReportMyFavorite + StringEnumConversion(saveReportsGroupMyFavorite[i]) + ",";
                        } else {
                            myReportMyFavorite = myReportMyFavorite + StringEnumConversion(saveReportsGroupMyFavorite[i]);
                        }
                    }
                }
            } else if (typeOfConversion == 1) {
                for (int i = 0; i < groupCustomer.Length; i++) {
                    if (i != groupCustomer.Length - 1) {
                        myLinkCustomer = myLinkCustomer + StringDefaultConversion(groupCustomer[i]) + ",";
                    } else {
                        myLinkCustomer = myLinkCustomer + StringDefaultConversion(groupCustomer[i]);
                    }
                }

                for (int i = 0; i < groupSupplier.Length; i++) {
                    if (i != groupSupplier.Length - 1) {
                        myLinkSupplier = myLinkSupplier + StringDefaultConversion(groupSupplier[i]) + ",";
                    } else {
                        myLinkSupplier = myLinkSupplier + StringDefaultConversion(groupSupplier[i]);
                    }
                }

                for (int i = 0; i < groupStock.Length; i++) {
                    if (i != groupStock.Length - 1) {
                        myLinkStock = myLinkStock + StringDefaultConversion(groupStock[i]) + ",";
                    } else {
                        myLinkStock = myLinkStock + StringDefaultConversion(groupStock[i]);
                    }
                }

                for (int i = 0; i < groupBankingGL.Length; i++) {
                    if (i != groupBankingGL.Length - 1) {
                        myLinkBankingGL = myLinkBankingGL + StringDefaultConversion(groupBankingGL[i]) + ",";
                    } else {
                        myLinkBankingGL = myLinkBankingGL + StringDefaultConversion(groupBankingGL[i]);
                    }
                }

                // The same null and length guard as branch 0 protects the optional favorites
                // group.
                if (groupMyFavorite != null && groupMyFavorite.Length != 0) {
                    for (int i = 0; i < groupMyFavorite.Length; i++) {
                        if (i != groupMyFavorite.Length - 1) {
                            myLinkMyFavorite = myLinkMyFavorite + StringDefaultConversion(groupMyFavorite[i]) + ",";
                        } else {
                            myLinkMyFavorite = myLinkMyFavorite + StringDefaultConversion(groupMyFavorite[i]);
                        }
                    }
                }

                if (arrReports[0].Length > 0) {
                    for (int i = 0; i < saveReportsGroupCustomer.Length; i++) {
                        if (i != saveReportsGroupCustomer.Length - 1) {
                            myReportCustomer = myReportCustomer + StringDefaultConversion(saveReportsGroupCustomer[i]) + ",";
                        } else {
                            myReportCustomer = myReportCustomer + StringDefaultConversion(saveReportsGroupCustomer[i]);
                        }
                    }
                }

                if (arrReports[1].Length > 0) {
                    for (int i = 0; i < saveReportsGroupSupplier.Length; i++) {
                        if (i != saveReportsGroupSupplier.Length - 1) {
                            myReportSupplier = myReportSupplier + StringDefaultConversion(saveReportsGroupSupplier[i]) + ",";
                        } else {
                            myReportSupplier = myReportSupplier + StringDefaultConversion(saveReportsGroupSupplier[i]);
                        }
                    }
                }

                if (arrReports[2].Length > 0) {
                    for (int i = 0; i < saveReportsGroupStock.Length; i++) {
                        if (i != saveReportsGroupStock.Length - 1) {
                            myReportStock = myReportStock + StringDefaultConversion(saveReportsGroupStock[i]) + ",";
                        } else {
                            myReportStock = myReportStock + StringDefaultConversion(saveReportsGroupStock[i]);
                        }
                    }
                }

                if (arrReports[3].Length > 0) {
                    for (int i = 0; i < saveReportsGroupBankingGL.Length; i++) {
                        if (i != saveReportsGroupBankingGL.Length - 1) {
                            myReportBankingGL = myReportBankingGL + StringDefaultConversion(saveReportsGroupBankingGL[i]) + ",";
                        } else {
                            myReportBankingGL = myReportBankingGL + StringDefaultConversion(saveReportsGroupBankingGL[i]);
                        }
                    }
                }

                // Same two-part condition as in branch 0, keyed on the functions part having a
                // fifth segment.
                if (arrFunctions.Length > 4 && arrReports[4].Length > 0) {
                    for (int i = 0; i < saveReportsGroupMyFavorite.Length; i++) {
                        if (i != saveReportsGroupMyFavorite.Length - 1) {
                            myReportMyFavorite = myReportMyFavorite + StringDefaultConversion(saveReportsGroupMyFavorite[i]) + ",";
                        } else {
                            myReportMyFavorite = myReportMyFavorite + StringDefaultConversion(saveReportsGroupMyFavorite[i]);
                        }
                    }
                }
            } else if (typeOfConversion == 2) {
                for (int i = 0; i < groupCustomer.Length; i++) {
                    if (i != groupCustomer.Length - 1) {
                        myLinkCustomer = myLinkCustomer + SaveStringEnumConversion(groupCustomer[i]) + ",";
                    } else {
                        myLinkCustomer = myLinkCustomer + SaveStringEnumConversion(groupCustomer[i]);
                    }
                }

                for (int i = 0; i < groupSupplier.Length; i++) {
                    if (i != groupSupplier.Length - 1) {
                        myLinkSupplier = myLinkSupplier + SaveStringEnumConversion(groupSupplier[i]) + ",";
                    } else {
                        myLinkSupplier = myLinkSupplier + SaveStringEnumConversion(groupSupplier[i]);
                    }
                }

                for (int i = 0; i < groupStock.Length; i++) {
                    if (i != groupStock.Length - 1) {
                        myLinkStock = myLinkStock + SaveStringEnumConversion(groupStock[i]) + ",";
                    } else {
                        myLinkStock = myLinkStock + SaveStringEnumConversion(groupStock[i]);
                    }
                }

                for (int i = 0; i < groupBankingGL.Length; i++) {
                    if (i != groupBankingGL.Length - 1) {
                        myLinkBankingGL = myLinkBankingGL + SaveStringEnumConversion(groupBankingGL[i]) + ",";
                    } else {
                        myLinkBankingGL = myLinkBankingGL + SaveStringEnumConversion(groupBankingGL[i]);
                    }
                }

                // Only a null check here. Split returns at least one element, so a non-null array
                // always has entries to convert.
                if (groupMyFavorite != null) {
                    for (int i = 0; i < groupMyFavorite.Length; i++) {
                        if (i != groupMyFavorite.Length - 1) {
                            myLinkMyFavorite = myLinkMyFavorite + SaveStringEnumConversion(groupMyFavorite[i]) + ",";
                        } else {
                            myLinkMyFavorite = myLinkMyFavorite + SaveStringEnumConversion(groupMyFavorite[i]);
                        }
                    }
                }
                if (arrReports[0].Length > 0) {
                    for (int i = 0; i < saveReportsGroupCustomer.Length; i++) {
                        if (i != saveReportsGroupCustomer.Length - 1) {
                            myReportCustomer = myReportCustomer + SaveStringEnumConversion(saveReportsGroupCustomer[i]) + ",";
                        } else {
                            myReportCustomer = myReportCustomer + SaveStringEnumConversion(saveReportsGroupCustomer[i]);
                        }
                    }
                }

                if (arrReports[1].Length > 0) {
                    for (int i = 0; i < saveReportsGroupSupplier.Length; i++) {
                        if (i != saveReportsGroupSupplier.Length - 1) {
                            myReportSupplier = myReportSupplier + SaveStringEnumConversion(saveReportsGroupSupplier[i]) + ",";
                        } else {
                            myReportSupplier = myReportSupplier + SaveStringEnumConversion(saveReportsGroupSupplier[i]);
                        }
                    }
                }

                if (arrReports[2].Length > 0) {
                    for (int i = 0; i < saveReportsGroupStock.Length; i++) {
                        if (i != saveReportsGroupStock.Length - 1) {
                            myReportStock = myReportStock + SaveStringEnumConversion(saveReportsGroupStock[i]) + ",";
                        } else {
                            myReportStock = myReportStock + SaveStringEnumConversion(saveReportsGroupStock[i]);
                        }
                    }
                }

                if (arrReports[3].Length > 0) {
                    for (int i = 0; i < saveReportsGroupBankingGL.Length; i++) {
                        if (i != saveReportsGroupBankingGL.Length - 1) {
                            myReportBankingGL = myReportBankingGL + SaveStringEnumConversion(saveReportsGroupBankingGL[i]) + ",";
                        } else {
                            myReportBankingGL = myReportBankingGL + SaveStringEnumConversion(saveReportsGroupBankingGL[i]);
                        }
                    }
                }

                // Same condition as branches 0 and 1 for the favorites report list.
                if ((arrFunctions.Length > 4) && (arrReports[4].Length > 0)) {
                    for (int i = 0; i < saveReportsGroupMyFavorite.Length; i++) {
                        if (i != saveReportsGroupMyFavorite.Length - 1) {
                            myReportMyFavorite = myReportMyFavorite + SaveStringEnumConversion(saveReportsGroupMyFavorite[i]) + ",";
                        } else {
                            myReportMyFavorite = myReportMyFavorite + SaveStringEnumConversion(saveReportsGroupMyFavorite[i]);
                        }
                    }
                }
            } else if (typeOfConversion == 3) {
                for (int i = 0; i < groupCustomer.Length; i++) {
                    if (i != groupCustomer.Length - 1) {
                        myLinkCustomer = myLinkCustomer + ReplaceConversion(groupCustomer[i]) + ",";
                    } else {
                        myLinkCustomer = myLinkCustomer + ReplaceConversion(groupCustomer[i]);
                    }
                }

                for (int i = 0; i < groupSupplier.Length; i++) {
                    if (i != groupSupplier.Length - 1) {
                        myLinkSupplier = myLinkSupplier + ReplaceConversion(groupSupplier[i]) + ",";
                    } else {
                        myLinkSupplier = myLinkSupplier + ReplaceConversion(groupSupplier[i]);
                    }
                }

                for (int i = 0; i < groupStock.Length; i++) {
                    if (i != groupStock.Length - 1) {
                        myLinkStock = myLinkStock + ReplaceConversion(groupStock[i]) + ",";
                    } else {
                        myLinkStock = myLinkStock + ReplaceConversion(groupStock[i]);
                    }
                }

                for (int i = 0; i < groupBankingGL.Length; i++) {
                    if (i != groupBankingGL.Length - 1) {
                        myLinkBankingGL = myLinkBankingGL + ReplaceConversion(groupBankingGL[i]) + ",";
                    } else {
                        myLinkBankingGL = myLinkBankingGL + ReplaceConversion(groupBankingGL[i]);
                    }
                }

                if (groupMyFavorite != null) {
                    for (int i = 0; i < groupMyFavorite.Length; i++) {
                        if (i != groupMyFavorite.Length - 1) {
                            myLinkMyFavorite = myLinkMyFavorite + ReplaceConversion(groupMyFavorite[i]) + ",";
                        } else {
                            myLinkMyFavorite = myLinkMyFavorite + ReplaceConversion(groupMyFavorite[i]);
                        }
                    }
                }
                if (arrReports[0].Length > 0) {
                    for (int i = 0; i < saveReportsGroupCustomer.Length; i++) {
                        if (i != saveReportsGroupCustomer.Length - 1) {
                            myReportCustomer = myReportCustomer + ReplaceConversion(saveReportsGroupCustomer[i]) + ",";
                        } else {
                            myReportCustomer = myReportCustomer + ReplaceConversion(saveReportsGroupCustomer[i]);
                        }
                    }
                }

                if (arrReports[1].Length > 0) {
                    for (int i = 0; i < saveReportsGroupSupplier.Length; i++) {
                        if (i != saveReportsGroupSupplier.Length - 1) {
                            myReportSupplier = myReportSupplier + ReplaceConversion(saveReportsGroupSupplier[i]) + ",";
                        } else {
                            myReportSupplier = myReportSupplier + ReplaceConversion(saveReportsGroupSupplier[i]);
                        }
                    }
                }

                if (arrReports[2].Length > 0) {
                    for (int i = 0; i < saveReportsGroupStock.Length; i++) {
                        if (i != saveReportsGroupStock.Length - 1) {
                            myReportStock = myReportStock + ReplaceConversion(saveReportsGroupStock[i]) + ",";
                        } else {
                            myReportStock = myReportStock + ReplaceConversion(saveReportsGroupStock[i]);
                        }
                    }
                }

                if (arrReports[3].Length > 0) {
                    for (int i = 0; i < saveReportsGroupBankingGL.Length; i++) {
                        if (i != saveReportsGroupBankingGL.Length - 1) {
                            myReportBankingGL = myReportBankingGL + ReplaceConversion(saveReportsGroupBankingGL[i]) + ",";
                        } else {
                            myReportBankingGL = myReportBankingGL + ReplaceConversion(saveReportsGroupBankingGL[i]);
                        }
                    }
                }

                // This branch checks arrReports.Length, the same guard used when the favorites
                // report array was parsed.
                if ((arrReports.Length > 4) && (arrReports[4].Length > 0)) {
                    for (int i = 0; i < saveReportsGroupMyFavorite.Length; i++) {
                        if (i != saveReportsGroupMyFavorite.Length - 1) {
                            myReportMyFavorite = myReportMyFavorite + ReplaceConversion(saveReportsGroupMyFavorite[i]) + ",";
                        } else {
                            myReportMyFavorite = myReportMyFavorite + ReplaceConversion(saveReportsGroupMyFavorite[i]);
                        }
                    }
                }
            }

            // The functions section is always rebuilt with all five groups. A four-segment input
            // therefore comes back with a MyFavorite group and an empty list.
            saveFunctionsSetting = MainGroup.Customer + "#" + myLinkCustomer + ":";
            saveFunctionsSetting = saveFunctionsSetting + MainGroup.Supplier + "#" + myLinkSupplier + ":";
            saveFunctionsSetting = saveFunctionsSetting + MainGroup.Stock + "#" + myLinkStock + ":";
            saveFunctionsSetting = saveFunctionsSetting + MainGroup.BankingGL + "#" + myLinkBankingGL + ":";
            saveFunctionsSetting = saveFunctionsSetting + MainGroup.MyFavorite + "#" + myLinkMyFavorite;

            // The report section is emitted only when the first report segment was non-empty. If
            // that segment is empty, the whole '@' section is dropped even when later report
            // groups had entries.
            if (arrReports[0].Length > 0) {
                saveReportsSetting = "@" + MainGroup.Customer + "#" + myReportCustomer + ":";
                saveReportsSetting = saveReportsSetting + MainGroup.Supplier + "#" + myReportSupplier + ":";
                saveReportsSetting = saveReportsSetting + MainGroup.Stock + "#" + myReportStock + ":";
                saveReportsSetting = saveReportsSetting + MainGroup.BankingGL + "#" + myReportBankingGL + ":";
                saveReportsSetting = saveReportsSetting + MainGroup.MyFavorite + "#" + myReportMyFavorite;
            }

            // With no '@' in the input, saveReportsSetting is still "" and the result is the
            // functions section alone.
            saveAllSetting = saveFunctionsSetting + saveReportsSetting;
            return saveAllSetting;
        }

        /// <summary>
        /// Rebuilds the home page's module panels from scratch. It creates a fresh main page,
        /// clears all five GroupDtl records, runs InitializeNewFunction, converts the stored
        /// setting string with type 0, and then builds and shows only the currently selected
        /// module.
        /// </summary>
        public void RefreshFunctionVisibility() {

            // A new A2006MainPage replaces the previous one on every refresh, built from the same
            // database setting and image collection.
            myMainPage = new A2006MainPage(myDBSetting, imageCollection2);
            // Clearing formMainFunctions to null marks each module panel as not built.
            // linkMyFavorite_Click uses that null to decide whether to build the panel again.
            ResetGroupDtl(out custModule);
            ResetGroupDtl(out supplierModule);
            ResetGroupDtl(out stockModule);
            ResetGroupDtl(out bankingGLModule);
            ResetGroupDtl(out myFavoriteModule);

            // generate the function module
            InitializeNewFunction();

            // The stored setting string is replaced by its type-0 conversion. This happens after
            // InitializeNewFunction and before the selected module's panel is created.
            myHomeFormHelper.StringFunctionsSetting = ConvertToDisplay(myHomeFormHelper.StringFunctionsSetting, 0);
            // Only the selected module is built here. The other four keep null panels, and a
            // SelectedModule matching no case leaves no panel shown by this method.
            switch (myCriteria.SelectedModule) {
                case MainGroup.Customer:
                    myMainPage.CustomerGroupFunctions();
                    CreateCustomerModuleNFunctionForm();
                    ChangeFunction(custModule.formMainFunctions, Localizer.GetString(MainEntryStringId.Code_Customer));
                    break;
                case MainGroup.Supplier:
                    myMainPage.SupplierGroupFunctions();
                    CreateSupplierModuleNFunctionForm();
                    ChangeFunction(supplierModule.formMainFunctions, Localizer.GetString(MainEntryStringId.Code_Supplier));
                    break;
                case MainGroup.Stock:
                    myMainPage.StockGroupFunctions();
                    CreateStockModuleNFunctionForm();
                    ChangeFunction(stockModule.formMainFunctions, Localizer.GetString(MainEntryStringId.Code_Stock));
                    break;
                case MainGroup.BankingGL:
                    myMainPage.BankingGLGroupFunctions();
                    CreateBankingModuleNFunctionForm();
                    ChangeFunction(bankingGLModule.formMainFunctions, Localizer.GetString(MainEntryStringId.Code_BankingGL));
                    break;
                case MainGroup.MyFavorite:
                    myMainPage.MyFavoriteGroupFunctions();
                    CreateMyFavoriteModuleNFunctionForm();
                    ChangeFunction(myFavoriteModule.formMainFunctions, Localizer.GetString(MainEntryStringId.Code_MyFavorite));
                    break;
            }
        }

        /// <summary>
        /// GroupDtl is passed as out and assigned field by field, which compiles only for a struct.
        /// Every field must be set before return, so a field added to GroupDtl must also be
        /// assigned here.
        /// </summary>
        private void ResetGroupDtl(out GroupDtl gDtl) {
            gDtl.formMainFunctions = null;
            gDtl.arrFunctionImage = null;
            gDtl.classActionLink = null;
            gDtl.groupName = null;
            gDtl.strModAllFunctions = null;
            gDtl.strModDefaultFunctions = null;
            gDtl.strModFilteredFunctions = null;
            gDtl.strModReportLinks = null;
            gDtl.strModVisibleFunctions = null;
            gDtl.strModVisibleReportLinks = null;
        }

        /// <summary>
        /// Selects the favorites module and builds its panel on the first click, or the first after
        /// a refresh reset it to null. Later clicks reuse the same panel and only switch to it.
        /// </summary>
        private void linkMyFavorite_Click(object sender, EventArgs e) {
            myCriteria.SelectedModule = MainGroup.MyFavorite;
            if (myFavoriteModule.formMainFunctions == null) {
                myMainPage.MyFavoriteGroupFunctions();
                CreateMyFavoriteModuleNFunctionForm();
            }
            ChangeFunction(myFavoriteModule.formMainFunctions, Localizer.GetString(MainEntryStringId.Code_MyFavorite));
        }

        /// <summary>
        /// Runs the full rebuild, discarding every module panel and rebuilding only the selected
        /// one.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e) {
            RefreshFunctionVisibility();
        }

        /// <summary>
        /// Copies the current flag into the menu's check mark before the menu opens, so the item
        /// reflects any change made elsewhere.
        /// </summary>
        private void popupMenu1_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e) {
            barShowNews.Checked = myShowNews;
        }

        /// <summary>
        /// Flips the show-news flag and the button's visibility together, then saves the new value.
        /// </summary>
        private void barShowNews_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            myShowNews = !myShowNews;
            sbtnShowNews.Visible = myShowNews;

            // The new value is written through DBRegistry as a ShowNews entry built from the same
            // database setting the form uses.
            DBRegistry reg = DBRegistry.Create(myDBSetting);
            ShowNews id = new ShowNews();
            id.NewValue = myShowNews;
            reg.SetValue(id);
        }

        /// <summary>
        /// Calls the form's ShowNews method, which is separate from the ShowNews registry type used
        /// above.
        /// </summary>
        private void sbtnShowNews_Click(object sender, EventArgs e) {
            ShowNews();
        }

    }
}
