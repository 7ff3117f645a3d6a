/*
 * Answers operator permission questions for the UI from one shared flag string, in which the
 * character at position (enum value minus one) holds the flag for each OperatorLimit member. The
 * string lives in a static field reached through LimitString. Each boolean property passes its own
 * enum member to the private GetValue, which hands the current string to the internal GetValue
 * overload. That overload returns true for everything when UserInfo.EtypeID equals "00001".
 * Otherwise it returns true only when the mapped character is '1'. Nothing is cached, so
 * LimitString should be assigned before any property is read, and a later assignment changes every
 * answer on the next read.
 */
using Calmebex.PosBLL;

namespace Calmebex.PosUI.UIHelper
{
    /// <summary>
    /// Every member is static, so one flag string is shared by all callers in the process. No
    /// instance holds state of its own.
    /// </summary>
    public class Limit 
    {

        /// <summary>
        /// Starts empty, so until LimitString is assigned, every index check fails. Each property
        /// then returns false unless the EtypeID bypass in GetValue applies.
        /// </summary>
        private static string limitString = string.Empty;

        /// <summary>
        /// The setter stores the value as given, with no length or character check. A string
        /// shorter than the highest enum value denies the members past its end. GetValue reads
        /// Length directly, so a null value makes later property reads throw NullReferenceException
        /// instead of returning false, except for the bypass user.
        /// </summary>
        public static string LimitString
        {
            get
            {
                return Limit.limitString;
            }
            set
            {
                Limit.limitString = value;
            }
        }

        /// <summary>
        /// Shared by every property below. It passes the static string, so each read sees whatever
        /// LimitString holds at that moment, not a copy taken earlier.
        /// </summary>
        private static bool GetValue(OperatorLimit operatorLimit)
        {
            return GetValue(LimitString, operatorLimit);
        }

        /// <summary>
        /// Accepts any flag string, not just the stored one, so code in this assembly can test a
        /// string without installing it through LimitString. The EtypeID bypass is still decided
        /// from UserInfo, not from the string passed in.
        /// </summary>
        internal static bool GetValue(string limitString, OperatorLimit operatorLimit)
        {
           // Checked first, so when UserInfo.EtypeID equals this literal, the answer is true for
           // every member, including LIMIT_NULL. The string is never read in that case, so its
           // being empty or null makes no difference.
           if (UserInfo.EtypeID == "00001") return true;
      
            

            // LIMIT_NULL is refused before any index arithmetic, whatever its numeric value and
            // whatever the string holds.
            if (operatorLimit == OperatorLimit.LIMIT_NULL)
            {
                return false;
            }
            int index = (int)operatorLimit - 1;//这个减一是因为OperatorLimit里面的都加了1了
            // Members whose value is 0 or below give a negative index, and members past the end of
            // the string give an index of at least Length. Both return false instead of throwing
            // IndexOutOfRangeException. Example: with limitString "101", a member of value 4 gives
            // index 3, which equals Length 3, so it is denied.
            if (index < 0 || index >= limitString.Length)
            {
                return false;
            }
            // Only the exact character '1' grants; '0', a space or any other character denies.
            // Example: with limitString "1011", a member of value 3 gives index 2, character '1',
            // so true. A member of value 2 gives index 1, character '0', so false.
            return limitString[index] == '1';

        }



        /// <summary>
        /// Like every property after it, this has no setter and no logic of its own beyond one
        /// GetValue call. It is re-evaluated against the current LimitString on each read.
        /// </summary>
        public static  bool LIMIT_NPOS_CLEANINGMACHINESEARCH
        {                   
            get
            {
                return GetValue(OperatorLimit.LIMIT_NPOS_CLEANINGMACHINESEARCH);
            }

        } 
       
        public static  bool LIMIT_NPOS_SEARCHOTHENCLEANINGMACHINE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_NPOS_SEARCHOTHENCLEANINGMACHINE);
            }

        } 
        public static  bool LIMIT_NPOS_CLEANINGMACHINE_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_NPOS_CLEANINGMACHINE_PRINT);
            }
           
        } 
        /// <summary>
        /// Reads only the position mapped from LIMIT_NPOS_OUTMONEY. LIMIT_NPOS_INMONEY and
        /// LIMIT_NPOS_INOUTMONEYSEARCH below are looked up through their own members, so one result
        /// tells nothing about the others.
        /// </summary>
        public static  bool LIMIT_NPOS_OUTMONEY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_NPOS_OUTMONEY);
            }
            
        } 
        public static  bool LIMIT_NPOS_INMONEY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_NPOS_INMONEY);
            }
           
        } 
        public static  bool LIMIT_NPOS_INOUTMONEYSEARCH
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_NPOS_INOUTMONEYSEARCH);
            }
          
        } 
        /// <summary>
        /// While LimitString is still empty, this returns false for any user outside the EtypeID
        /// bypass, as every property here does. Code that reads it before the string is assigned
        /// sees that default.
        /// </summary>
        public static  bool LIMIT_NPOS_CHANGENOW
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_NPOS_CHANGENOW);
            }
            
        } 
        public static  bool LIMIT_NPOS_MAKECORRECT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_NPOS_MAKECORRECT);
            }
          
        } 
        public static  bool LIMIT_NPOS_ALLBILLCANCEL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_NPOS_ALLBILLCANCEL);
            }
           
        } 
        public static  bool LIMIT_NPOS_BUSINESSEARCH
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_NPOS_BUSINESSEARCH);
            }
          
        } 
        public static  bool LIMIT_NPOS_UPBILLPRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_NPOS_UPBILLPRINT);
            }
           
        } 
        /// <summary>
        /// LIMIT_NPOS_INDIVIDUALDISCOUNT and LIMIT_NPOS_ALLBILLDISCOUNT below are resolved through
        /// separate enum members. Granting one does not grant the other unless both mapped
        /// characters are '1'.
        /// </summary>
        public static  bool LIMIT_NPOS_INDIVIDUALDISCOUNT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_NPOS_INDIVIDUALDISCOUNT);
            }
           
        } 
        public static bool LIMIT_NPOS_ALLBILLDISCOUNT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_NPOS_ALLBILLDISCOUNT);
            }
            
        } 
        public static bool LIMIT_NPOS_CHANGEPRICE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_NPOS_CHANGEPRICE);
            }
           
        } 
        public static  bool LIMIT_NPOS_STOPBILL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_NPOS_STOPBILL);
            }
          
        } 
        /// <summary>
        /// LIMIT_NPOS_ALLOWDAYACCOUNT, LIMIT_NPOS_DAYACCOUNTSEARCH and LIMIT_NPOS_DAYACCOUNTDEL are
        /// three separate lookups. A caller that needs more than one of them must read each
        /// property.
        /// </summary>
        public static  bool LIMIT_NPOS_ALLOWDAYACCOUNT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_NPOS_ALLOWDAYACCOUNT);
            }
            
        } 
        public static  bool LIMIT_NPOS_DAYACCOUNTSEARCH
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_NPOS_DAYACCOUNTSEARCH);
            }
           
        } 
        public static  bool LIMIT_NPOS_DAYACCOUNTDEL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_NPOS_DAYACCOUNTDEL);
            }
          
        } 
        public static  bool LIMIT_NPOS_BACKBILL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_NPOS_BACKBILL);
            }
           
        } 
        /// <summary>
        /// GetValue turns out-of-range positions into false, so a LimitString too short to reach
        /// this member's position reports false here rather than throwing.
        /// </summary>
        public static  bool LIMIT_NPOS_FORCELOGIN
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_NPOS_FORCELOGIN);
            }
           
        } 
        /// <summary>
        /// From here on, many names carry LIMIT_POS_ instead of LIMIT_NPOS_. The body does not
        /// depend on the prefix, only on the numeric value of the enum member it passes.
        /// </summary>
        public static  bool LIMIT_POS_CASH
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_CASH);
            }
            
        } 
        public static  bool LIMIT_POS_BANKCARD
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_BANKCARD);
            }
            
        } 
        public static  bool LIMIT_POS_WX_PAY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_WX_PAY);
            }
            
        } 
        public static  bool LIMIT_POS_JFGATHERING
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_JFGATHERING);
            }
            
        } 
        public static  bool LIMIT_POS_ZFB_PAY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_ZFB_PAY);
            }
            
        } 
        /// <summary>
        /// Any character other than '1' at the mapped position, such as '0' or a space, yields
        /// false here, as for every property.
        /// </summary>
        public static  bool LIMIT_POS_TLSY_PAY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_TLSY_PAY);
            }
           
        } 
        public static  bool LIMIT_POS_VIPCARD
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_VIPCARD);
            }
            
        } 
        public static  bool LIMIT_POS_ALLBILLRETURN
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_ALLBILLRETURN);
            }
            
        } 
        public static  bool LIMIT_POS_PARTBILLRETURN
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_PARTBILLRETURN);
            }
            
        } 
        public static  bool LIMIT_POS_UNBILLRETURN
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_UNBILLRETURN);
            }
            
        } 
        /// <summary>
        /// Worked example: if LIMIT_NPOS_SALEMANUPDATE had the value 30, this would read
        /// LimitString[29]. A 29-character string would then deny it through the bounds check, and
        /// a 30-character string ending in '1' would grant it.
        /// </summary>
        public static  bool LIMIT_NPOS_SALEMANUPDATE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_NPOS_SALEMANUPDATE);
            }
            
        } 
        /// <summary>
        /// This name has neither a POS nor an NPOS part, but it is resolved the same way: the
        /// bypass check on the current user first, then one character of LimitString.
        /// </summary>
        public static bool LIMIT_CHECKCOSTPRICE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_CHECKCOSTPRICE);
            }
            
        } 
        public static  bool LIMIT_POS_MAKEVIPCARD
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_MAKEVIPCARD);
            }
            
        } 
        public static  bool LIMIT_POS_VIPRECHARGE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_VIPRECHARGE);
            }
           
        } 
        /// <summary>
        /// The result is computed on each access. A caller that keeps it in a local across a
        /// LimitString reassignment keeps the old answer.
        /// </summary>
        public static  bool LIMIT_GIVE_GOODS
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_GIVE_GOODS);
            }
           
        } 
        public static  bool LIMIT_POS_DEPOSIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_DEPOSIT);
            }
            
        } 
        public static  bool LIMIT_POS_DEPOSITMILKRUN
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_DEPOSITMILKRUN);
            }
           
        } 
        public static  bool LIMIT_POS_DEPOSITQUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_DEPOSITQUERY);
            }
            
        } 
        /// <summary>
        /// Begins the LIMIT_PRICE_POS_ALLOTAPPLY_ properties. Each one below is looked up on its
        /// own, so this flag does not gate the PRINT, EXPORT, EDIT, QUERY, DEL or other flags of
        /// the same prefix in this class.
        /// </summary>
        public static  bool LIMIT_PRICE_POS_ALLOTAPPLY_VCHTYPE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PRICE_POS_ALLOTAPPLY_VCHTYPE);
            }
            
        } 
        public static  bool LIMIT_POS_ALLOTAPPLY_OPERATE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_ALLOTAPPLY_OPERATE);
            }
            
        } 
        public static  bool LIMIT_POS_ALLOTAPPLY_APPROVE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_ALLOTAPPLY_APPROVE);
            }
            
        } 
        /// <summary>
        /// Resolved through LIMIT_LOAD_AUDITBILL_PRICE_POS_ALLOTAPPLY_VCHTYPE, a different enum
        /// member from LIMIT_PRICE_POS_ALLOTAPPLY_VCHTYPE above. The result follows this member's
        /// numeric value, not the suffix the two names share.
        /// </summary>
        public static  bool LIMIT_LOAD_AUDITBILL_PRICE_POS_ALLOTAPPLY_VCHTYPE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_PRICE_POS_ALLOTAPPLY_VCHTYPE);
            }
            
        } 
        public static  bool LIMIT_PRICE_POS_ALLOTAPPLY_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PRICE_POS_ALLOTAPPLY_PRINT);
            }
            
        } 
        public static  bool LIMIT_PRICE_POS_ALLOTAPPLY_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PRICE_POS_ALLOTAPPLY_EXPORT);
            }
            
        } 
        public static  bool LIMIT_PRICE_POS_ALLOTAPPLY_INEXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PRICE_POS_ALLOTAPPLY_INEXPORT);
            }
            
        } 
        public static  bool LIMIT_PRICE_POS_ALLOTAPPLY_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PRICE_POS_ALLOTAPPLY_EDIT);
            }
            
        } 
        public static  bool LIMIT_PRICE_POS_ALLOTAPPLY_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PRICE_POS_ALLOTAPPLY_QUERY);
            }
            
        } 
        public static  bool LIMIT_PRICE_POS_ALLOTAPPLY_DEL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PRICE_POS_ALLOTAPPLY_DEL);
            }
            
        } 
        public static  bool LIMIT_PRICE_POS_ALLOTAPPLY_ACCEPTANDREJECT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PRICE_POS_ALLOTAPPLY_ACCEPTANDREJECT);
            }
            
        } 
        public static  bool LIMIT_PRICE_POS_ALLOTAPPLY_INVAILD
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PRICE_POS_ALLOTAPPLY_INVAILD);
            }
            
        } 
        /// <summary>
        /// As with the VCHTYPE pair, this uses its own LIMIT_LOAD_AUDITBILL_ member. It is
        /// independent of LIMIT_PRICE_POS_ALLOTAPPLY_ACCEPTANDREJECT and the other ALLOTAPPLY
        /// properties.
        /// </summary>
        public static  bool LIMIT_LOAD_AUDITBILL_PRICE_POS_ALLOTAPPLY_AUDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_LOAD_AUDITBILL_PRICE_POS_ALLOTAPPLY_AUDIT);
            }
            
        } 
        /// <summary>
        /// For the EtypeID bypass user, this is true even when LimitString is empty; for everyone
        /// else it needs a '1' at the mapped position.
        /// </summary>
        public static bool LIMIT_POS_PUBLICANNOUNCEMENT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_PUBLICANNOUNCEMENT);
            }
            
        }
        /// <summary>
        /// Begins the LIMIT_POS_COUPON properties. SETTLEACCOUNTS, SALEBILL, SALEBACKBILL and
        /// REPORT below each check their own position and do not consult this one.
        /// </summary>
        public static  bool LIMIT_POS_COUPON
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_COUPON);
            }
           
        } 
        public static  bool LIMIT_POS_COUPON_SETTLEACCOUNTS
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_COUPON_SETTLEACCOUNTS);
            }
           
        } 
        public static  bool LIMIT_POS_COUPON_SALEBILL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_COUPON_SALEBILL);
            }
           
        } 
        public static  bool LIMIT_POS_COUPON_SALEBACKBILL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_COUPON_SALEBACKBILL);
            }
            
        } 
        public static  bool LIMIT_POS_COUPON_REPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_COUPON_REPORT);
            }
           
        } 
        /// <summary>
        /// LIMIT_POS_JFTOSTORED and LIMIT_POS_JFTOSTORED_REPORT below are separate positions. A
        /// string can grant either one without the other.
        /// </summary>
        public static  bool LIMIT_POS_JFTOSTORED
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_JFTOSTORED);
            }
            
        } 
        public static  bool LIMIT_POS_JFTOSTORED_REPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_JFTOSTORED_REPORT);
            }
            
        } 
        public static bool LIMIT_POS_CHANGESTOCK
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_CHANGESTOCK);
            }
            
        } 
        public static  bool LIMIT_POS_CHANGECUSTOMER
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_CHANGECUSTOMER);
            }
            
        } 
        public static  bool LIMIT_POS_DELETEDPTYPE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_DELETEDPTYPE);
            }
           
        } 
        /// <summary>
        /// Same single-character lookup as every property. It has no side effects, so reading it
        /// repeatedly or in any order against the other properties is harmless.
        /// </summary>
        public static  bool LIMIT_POS_MODIFYBEGINCENTMONEY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_MODIFYBEGINCENTMONEY);
            }
            
        } 
        public static  bool LIMIT_POS_MAKEVIPADJUST
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_MAKEVIPADJUST);
            }
           
        } 
        /// <summary>
        /// LIMIT_POS_CUSTOM_SETTLEMENT1 and LIMIT_POS_CUSTOM_SETTLEMENT2 below are resolved through
        /// two enum members. Each answer comes only from its own mapped character.
        /// </summary>
        public static  bool LIMIT_POS_CUSTOM_SETTLEMENT1
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_CUSTOM_SETTLEMENT1);
            }
            
        } 
        public static bool LIMIT_POS_CUSTOM_SETTLEMENT2
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_CUSTOM_SETTLEMENT2);
            }
           
        } 
        /// <summary>
        /// LIMIT_LOSEFLOWGETBILL_DELIVERYBILL here and LIMIT_LOSEFLOWGETBILL_ALLOWREFRESHPRICE
        /// further down share a prefix but are looked up separately.
        /// </summary>
        public static  bool LIMIT_LOSEFLOWGETBILL_DELIVERYBILL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_LOSEFLOWGETBILL_DELIVERYBILL);
            }
           
        } 
        public static bool LIMIT_ALLOW_POS_GETBILL_ADD
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ALLOW_POS_GETBILL_ADD);
            }
           
        } 
        public static  bool LIMIT_ALLOW_POS_GETBILL_GET_REFUSE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ALLOW_POS_GETBILL_GET_REFUSE);
            }
            
        } 
        /// <summary>
        /// Begins the LIMIT_POS_TRANS_ properties, covering CHECK, BILL_ADD, PTYPE_REPORT,
        /// BILL_GET, BILL_BACK and BACKBILL_GET. Each calls GetValue with its own member, and none
        /// checks another.
        /// </summary>
        public static bool LIMIT_POS_TRANS_CHECK
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_TRANS_CHECK);
            }
            
        } 
        public static bool LIMIT_POS_TRANS_BILL_ADD
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_TRANS_BILL_ADD);
            }
            
        } 
        public static bool LIMIT_POS_TRANS_PTYPE_REPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_TRANS_PTYPE_REPORT);
            }
            
        } 
        public static bool LIMIT_POS_TRANS_BILL_GET
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_TRANS_BILL_GET);
            }
            
        } 
        public static bool LIMIT_POS_TRANS_BILL_BACK
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_TRANS_BILL_BACK);
            }
            
        } 
        public static bool LIMIT_POS_TRANS_BACKBILL_GET
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_TRANS_BACKBILL_GET);
            }
            
        } 
        /// <summary>
        /// LIMIT_ERP_GETGOODS_BILL and its _PASS, _LOAD, _PRINT, _EXPORT, _IMPORT, _EDIT, _QUERY
        /// and _DEL siblings below each read one position. A '1' for the base member does not make
        /// any sibling true.
        /// </summary>
        public static bool LIMIT_ERP_GETGOODS_BILL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_GETGOODS_BILL);
            }
            
        } 
        public static  bool LIMIT_ERP_GETGOODS_BILL_PASS
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_GETGOODS_BILL_PASS);
            }
            
        } 
        public static  bool LIMIT_ERP_GETGOODS_BILL_LOAD
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_GETGOODS_BILL_LOAD);
            }
            
        } 
        public static  bool LIMIT_ERP_GETGOODS_BILL_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_GETGOODS_BILL_PRINT);
            }
            
        } 
        public static  bool LIMIT_ERP_GETGOODS_BILL_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_GETGOODS_BILL_EXPORT);
            }
            
        } 
        public static  bool LIMIT_ERP_GETGOODS_BILL_IMPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_GETGOODS_BILL_IMPORT);
            }
            
        } 
        public static  bool LIMIT_ERP_GETGOODS_BILL_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_GETGOODS_BILL_EDIT);
            }
            
        } 
        public static  bool LIMIT_ERP_GETGOODS_BILL_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_GETGOODS_BILL_QUERY);
            }
            
        } 
        public static  bool LIMIT_ERP_GETGOODS_BILL_DEL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_GETGOODS_BILL_DEL);
            }
            
        } 
        /// <summary>
        /// Starts the LIMIT_ERP_POS_TRANS_BILL properties. As with the GETGOODS properties, each
        /// suffix is its own lookup, so callers must check the specific property for the action
        /// they allow.
        /// </summary>
        public static bool LIMIT_ERP_POS_TRANS_BILL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_BILL);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_BILL_PASS
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_BILL_PASS);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_BILL_LOAD
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_BILL_LOAD);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_BILL_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_BILL_PRINT);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_BILL_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_BILL_EXPORT);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_BILL_IMPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_BILL_IMPORT);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_BILL_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_BILL_EDIT);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_BILL_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_BILL_QUERY);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_BILL_DEL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_BILL_DEL);
            }
            
        } 
        /// <summary>
        /// LIMIT_ERP_POS_TRANS_BACK_BILL and its suffixed siblings are resolved through members
        /// separate from the LIMIT_ERP_POS_TRANS_BILL ones above, even though their names overlap.
        /// </summary>
        public static bool LIMIT_ERP_POS_TRANS_BACK_BILL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_BACK_BILL);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_BACK_BILL_PASS
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_BACK_BILL_PASS);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_BACK_BILL_LOAD
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_BACK_BILL_LOAD);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_BACK_BILL_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_BACK_BILL_PRINT);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_BACK_BILL_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_BACK_BILL_EXPORT);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_BACK_BILL_IMPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_BACK_BILL_IMPORT);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_BACK_BILL_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_BACK_BILL_EDIT);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_BACK_BILL_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_BACK_BILL_QUERY);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_BACK_BILL_DEL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_BACK_BILL_DEL);
            }
            
        } 
        /// <summary>
        /// The CHECK_BILL properties start at _PASS; this class has no property for a bare
        /// LIMIT_ERP_POS_TRANS_CHECK_BILL member. Each suffix reads its own position.
        /// </summary>
        public static  bool LIMIT_ERP_POS_TRANS_CHECK_BILL_PASS
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_CHECK_BILL_PASS);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_CHECK_BILL_LOAD
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_CHECK_BILL_LOAD);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_CHECK_BILL_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_CHECK_BILL_PRINT);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_CHECK_BILL_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_CHECK_BILL_EXPORT);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_CHECK_BILL_IMPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_CHECK_BILL_IMPORT);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_CHECK_BILL_EDIT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_CHECK_BILL_EDIT);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_CHECK_BILL_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_CHECK_BILL_QUERY);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_CHECK_BILL_DEL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_CHECK_BILL_DEL);
            }
            
        } 
        /// <summary>
        /// LIMIT_ERP_POS_TRANS_GETCHECK_QUERY and its _PRINT and _EXPORT siblings below are three
        /// lookups. The query flag does not gate the other two here.
        /// </summary>
        public static bool LIMIT_ERP_POS_TRANS_GETCHECK_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_GETCHECK_QUERY);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_GETCHECK_QUERY_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_GETCHECK_QUERY_PRINT);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_GETCHECK_QUERY_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_GETCHECK_QUERY_EXPORT);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_PTYPE_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_PTYPE_QUERY);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_PTYPE_QUERY_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_PTYPE_QUERY_PRINT);
            }
            
        } 
        /// <summary>
        /// Passes LIMIT_POS_TRANS_GETCHECK_QUERY_EXPORT, not
        /// LIMIT_ERP_POS_TRANS_GETCHECK_QUERY_EXPORT from two properties above. Each answer comes
        /// from the position its own member maps to.
        /// </summary>
        public static  bool LIMIT_POS_TRANS_GETCHECK_QUERY_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_TRANS_GETCHECK_QUERY_EXPORT);
            }
           
        } 
        public static  bool LIMIT_ERP_POS_TRANS_DETAIL_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_DETAIL_QUERY);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_DETAIL_QUERY_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_DETAIL_QUERY_PRINT);
            }
            
        } 
        public static  bool LIMIT_ERP_POS_TRANS_DETAIL_QUERY_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_ERP_POS_TRANS_DETAIL_QUERY_EXPORT);
            }
            
        } 
        /// <summary>
        /// LIMIT_POS_STOCK_PTYPE_SALE_INFO and its _PRINT and _EXPORT siblings are read
        /// independently. None of the three consults the others.
        /// </summary>
        public static  bool LIMIT_POS_STOCK_PTYPE_SALE_INFO
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_STOCK_PTYPE_SALE_INFO);
            }
            
        } 
        public static  bool LIMIT_POS_STOCK_PTYPE_SALE_INFO_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_STOCK_PTYPE_SALE_INFO_PRINT);
            }
            
        } 
        public static  bool LIMIT_POS_STOCK_PTYPE_SALE_INFO_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_STOCK_PTYPE_SALE_INFO_EXPORT);
            }
            
        } 
        /// <summary>
        /// The LIMIT_NOTCOMPLETE_BUY_ORDER_ properties (QUERY, QUERY_PRINT, QUERY_EXPORT,
        /// CREATE_BILL) are four separate lookups through GetValue.
        /// </summary>
        public static  bool LIMIT_NOTCOMPLETE_BUY_ORDER_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_NOTCOMPLETE_BUY_ORDER_QUERY);
            }
            
        }
        public static  bool LIMIT_NOTCOMPLETE_BUY_ORDER_QUERY_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_NOTCOMPLETE_BUY_ORDER_QUERY_PRINT);
            }
            
        } 
        public static  bool LIMIT_NOTCOMPLETE_BUY_ORDER_QUERY_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_NOTCOMPLETE_BUY_ORDER_QUERY_EXPORT);
            }
            
        } 
        public static  bool LIMIT_NOTCOMPLETE_BUY_ORDER_CREATE_BILL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_NOTCOMPLETE_BUY_ORDER_CREATE_BILL);
            }
            
        } 
        /// <summary>
        /// Same mechanism as every property. If the enum value is beyond the string's length, the
        /// answer is false rather than an exception.
        /// </summary>
        public static  bool LIMIT_LOSEFLOWGETBILL_ALLOWREFRESHPRICE
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_LOSEFLOWGETBILL_ALLOWREFRESHPRICE);
            }
            
        } 
        /// <summary>
        /// LIMIT_PTYPECOVER_QUERY and its _PRINT, _EXPORT and _IMPORT siblings below each check one
        /// character. A string can grant the query without granting any of them.
        /// </summary>
        public static  bool LIMIT_PTYPECOVER_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PTYPECOVER_QUERY);
            }
            
        } 
        public static  bool LIMIT_PTYPECOVER_QUERY_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PTYPECOVER_QUERY_PRINT);
            }
            
        } 
        public static  bool LIMIT_PTYPECOVER_QUERY_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PTYPECOVER_QUERY_EXPORT);
            }
            
        } 
        public static  bool LIMIT_PTYPECOVER_QUERY_IMPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_PTYPECOVER_QUERY_IMPORT);
            }
            
        } 
        /// <summary>
        /// The BTYPEKCOVER properties here and the BTYPEGCOVER ones after them use distinct enum
        /// members. Their answers are independent despite the matching suffixes.
        /// </summary>
        public static  bool LIMIT_BTYPEKCOVER_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_BTYPEKCOVER_QUERY);
            }
            
        } 
        public static  bool LIMIT_BTYPEKCOVER_QUERY_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_BTYPEKCOVER_QUERY_PRINT);
            }
            
        } 
        public static  bool LIMIT_BTYPEKCOVER_QUERY_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_BTYPEKCOVER_QUERY_EXPORT);
            }
            
        } 
        public static  bool LIMIT_BTYPEKCOVER_QUERY_IMPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_BTYPEKCOVER_QUERY_IMPORT);
            }
            
        } 
        /// <summary>
        /// As with the BTYPEKCOVER properties, the QUERY flag here does not imply _PRINT, _EXPORT
        /// or _IMPORT; each reads its own mapped position.
        /// </summary>
        public static  bool LIMIT_BTYPEGCOVER_QUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_BTYPEGCOVER_QUERY);
            }
            
        } 
        public static  bool LIMIT_BTYPEGCOVER_QUERY_PRINT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_BTYPEGCOVER_QUERY_PRINT);
            }
            
        } 
        public static  bool LIMIT_BTYPEGCOVER_QUERY_EXPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_BTYPEGCOVER_QUERY_EXPORT);
            }
            
        } 
        public static  bool LIMIT_BTYPEGCOVER_QUERY_IMPORT
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_BTYPEGCOVER_QUERY_IMPORT);
            }
            
        } 
        /// <summary>
        /// Read-only like the rest. Changing the answer means assigning a new LimitString, or a
        /// different UserInfo.EtypeID for the bypass case.
        /// </summary>
        public static bool LIMIT_POS_MODIFYSERIAL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_MODIFYSERIAL);
            }
            
        }
        /// <summary>
        /// Named under the LIMIT_POS_TRANS_BILL prefix but checked on its own. It does not depend
        /// on LIMIT_POS_TRANS_BILL_ADD or any other property in that group.
        /// </summary>
        public static  bool LIMIT_POS_TRANS_BILL_SHOWCELL
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_TRANS_BILL_SHOWCELL);
            }
            
        }
        public static  bool LIMIT_POS_STOCKQUERY
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_STOCKQUERY);
            }
            
        }
        /// <summary>
        /// Last property; it follows the same path as the others. True for the bypass user,
        /// otherwise true only when the character at (enum value minus one) in LimitString is '1'.
        /// </summary>
        public static  bool LIMIT_POS_OTHERCARD
        {
            get
            {
                return GetValue(OperatorLimit.LIMIT_POS_OTHERCARD);
            }

        }
    }
}
