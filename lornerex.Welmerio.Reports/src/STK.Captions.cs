/*
 * Builds the ordered list of caption entries for one report id and one code. GetCaptions first
 * picks how many numbered caption keys the code has. That count is fixed for each code, but for
 * some codes it depends on whether repid is the main report or one of four group reports. It then
 * builds each key from the code, a running number and a shared suffix, adds extra keys for two
 * codes, and resolves every key through GetCaption with the same repid. The result keeps key
 * order, so entry n belongs to the nth key built.
 */
using System.Collections.Generic;
using lornerex.Welmerio;
using lornerex.Welmerio.Core;

namespace lornerex.Welmerio.Reports
{
	public partial class STK
	{
		/// <summary>
		/// Returns one STKErr per caption key, in key order. A kod that matches no branch, or a
		/// group-only kod asked for outside a group report, yields an empty list rather than an
		/// error.
		/// </summary>
		public static List<STKErr> GetCaptions(string repid,string kod)
		{
			// Stays 0 when no branch below matches, so the numbering loop then runs zero times.
			int itemCount=0;
			// Caption keys are built in full before any lookup, so the extra keys for the special
			// codes land after the numbered ones.
			List<string> items = new List<string>();
			// Resolved entries, one per key taken from items, so its length always equals
			// items.Count.
			List<STKErr> items2 = new List<STKErr>();
			// True for any of the four group report ids. The chain below uses it to give some
			// codes a different count, and for Kod054, Kod055, Kod182, Kod208 and Kod209 it is the
			// only way to get any caption at all.
			bool groupReport = repid==StkCodes.RepidGroup1() || repid==StkCodes.RepidGroup2() || repid==StkCodes.RepidGroup3() || repid==StkCodes.RepidGroup4();

			// The chain is first-match: each kod takes its count from the first branch it equals,
			// and branches joined with || share one count. Kod005 and Kod009 test RepidMain before
			// groupReport, so for Kod009 the main report gives 4, a group report 5 and any other
			// report 6. Branches wrapped in braces with a lone if set 1 only for group reports and
			// leave 0 otherwise.
			if(kod==StkCodes.Kod000()) itemCount=3;
			else if(kod==StkCodes.Kod001()) itemCount=6;
			else if(kod==StkCodes.Kod002()) itemCount=2;
			else if(kod==StkCodes.Kod003()) itemCount=4;
			else if(kod==StkCodes.Kod004()) itemCount=2;
			else if(kod==StkCodes.Kod005()) itemCount = repid==StkCodes.RepidMain() ? 3 : 2;
			else if(kod==StkCodes.Kod006()) itemCount=8;
			else if(kod==StkCodes.Kod007()) itemCount=23;
			else if(kod==StkCodes.Kod008()) itemCount=2;
			else if(kod==StkCodes.Kod009()) itemCount = repid==StkCodes.RepidMain() ? 4 : (groupReport ? 5 : 6);
			else if(kod==StkCodes.Kod010()) itemCount=6;
			else if(kod==StkCodes.Kod011()) itemCount=1;
			else if(kod==StkCodes.Kod012()) itemCount=6;
			else if(kod==StkCodes.Kod013()) itemCount=5;
			else if(kod==StkCodes.Kod014()) itemCount=4;
			else if(kod==StkCodes.Kod015()) itemCount=6;
			else if(kod==StkCodes.Kod016()) itemCount=3;
			else if(kod==StkCodes.Kod017()) itemCount=8;
			else if(kod==StkCodes.Kod018()) itemCount=4;
			else if(kod==StkCodes.Kod019()) itemCount=6;
			else if(kod==StkCodes.Kod020()) itemCount=3;
			else if(kod==StkCodes.Kod021()) itemCount=6;
			else if(kod==StkCodes.Kod022()) itemCount=6;
			else if(kod==StkCodes.Kod023() || kod==StkCodes.Kod024()) itemCount=6;
			else if(kod==StkCodes.Kod025()) itemCount=4;
			else if(kod==StkCodes.Kod026()) itemCount=2;
			else if(kod==StkCodes.Kod027()) itemCount=1;
			else if(kod==StkCodes.Kod028()) itemCount=4;
			else if(kod==StkCodes.Kod029() || kod==StkCodes.Kod030()) itemCount=2;
			else if(kod==StkCodes.Kod031()) itemCount=5;
			else if(kod==StkCodes.Kod032()) itemCount=1;
			else if(kod==StkCodes.Kod033()) itemCount=2;
			else if(kod==StkCodes.Kod034()) itemCount=3;
			else if(kod==StkCodes.Kod035()) itemCount=1;
			else if(kod==StkCodes.Kod036()) itemCount=2;
			else if(kod==StkCodes.Kod037() || kod==StkCodes.Kod038()) itemCount=1;
			else if(kod==StkCodes.Kod039()) itemCount=2;
			else if(kod==StkCodes.Kod040()) itemCount=6;
			else if(kod==StkCodes.Kod041()) itemCount=3;
			else if(kod==StkCodes.Kod042()) itemCount=6;
			else if(kod==StkCodes.Kod043()) itemCount=5;
			else if(kod==StkCodes.Kod044()) itemCount=7;
			else if(kod==StkCodes.Kod045()) itemCount=4;
			else if(kod==StkCodes.Kod046()) itemCount=7;
			else if(kod==StkCodes.Kod047()) itemCount=2;
			else if(kod==StkCodes.Kod048()) itemCount=8;
			else if(kod==StkCodes.Kod049()) itemCount=2;
			else if(kod==StkCodes.Kod050() || kod==StkCodes.Kod051()) itemCount=5;
			else if(kod==StkCodes.Kod052()) itemCount=1;
			else if(kod==StkCodes.Kod053()) itemCount = groupReport ? 3 : 2;
			else if(kod==StkCodes.Kod054() || kod==StkCodes.Kod055()) { if(groupReport) itemCount=1; }
			else if(kod==StkCodes.Kod056()) itemCount=1;
			else if(kod==StkCodes.Kod057()) itemCount=3;
			else if(kod==StkCodes.Kod058()) itemCount=3;
			else if(kod==StkCodes.Kod059()) itemCount=6;
			else if(kod==StkCodes.Kod060()) itemCount=2;
			else if(kod==StkCodes.Kod061()) itemCount=6;
			else if(kod==StkCodes.Kod062()) itemCount=4;
			else if(kod==StkCodes.Kod063()) itemCount=3;
			else if(kod==StkCodes.Kod064()) itemCount=1;
			else if(kod==StkCodes.Kod065()) itemCount=3;
			else if(kod==StkCodes.Kod066()) itemCount=13;
			else if(kod==StkCodes.Kod067()) itemCount=6;
			else if(kod==StkCodes.Kod068()) itemCount=3;
			else if(kod==StkCodes.Kod069()) itemCount=1;
			else if(kod==StkCodes.Kod070()) itemCount=3;
			else if(kod==StkCodes.Kod071()) itemCount=5;
			else if(kod==StkCodes.Kod072()) itemCount=2;
			else if(kod==StkCodes.Kod073()) itemCount=1;
			else if(kod==StkCodes.Kod074()) itemCount=3;
			else if(kod==StkCodes.Kod075()) itemCount=3;
			else if(kod==StkCodes.Kod076()) itemCount=2;
			else if(kod==StkCodes.Kod077()) itemCount=4;
			else if(kod==StkCodes.Kod078()) itemCount=3;
			else if(kod==StkCodes.Kod079()) itemCount=3;
			else if(kod==StkCodes.Kod080()) itemCount=2;
			else if(kod==StkCodes.Kod081()) itemCount=4;
			else if(kod==StkCodes.Kod082()) itemCount=4;
			else if(kod==StkCodes.Kod083()) itemCount=3;
			else if(kod==StkCodes.Kod084()) itemCount=2;
			else if(kod==StkCodes.Kod085()) itemCount=3;
			else if(kod==StkCodes.Kod086()) itemCount=1;
			else if(kod==StkCodes.Kod087()) itemCount=4;
			else if(kod==StkCodes.Kod088()) itemCount=3;
			else if(kod==StkCodes.Kod089()) itemCount=1;
			else if(kod==StkCodes.Kod090()) itemCount=2;
			else if(kod==StkCodes.Kod091()) itemCount=4;
			else if(kod==StkCodes.Kod092()) itemCount=3;
			else if(kod==StkCodes.Kod093()) itemCount=3;
			else if(kod==StkCodes.Kod094()) itemCount=4;
			else if(kod==StkCodes.Kod095()) itemCount=1;
			else if(kod==StkCodes.Kod096()) itemCount=2;
			else if(kod==StkCodes.Kod097()) itemCount=3;
			else if(kod==StkCodes.Kod098()) itemCount=2;
			else if(kod==StkCodes.Kod099()) itemCount=2;
			else if(kod==StkCodes.Kod100()) itemCount=2;
			else if(kod==StkCodes.Kod101()) itemCount=2;
			else if(kod==StkCodes.Kod102()) itemCount=2;
			else if(kod==StkCodes.Kod103()) itemCount=1;
			else if(kod==StkCodes.Kod104()) itemCount=1;
			else if(kod==StkCodes.Kod105()) itemCount=4;
			else if(kod==StkCodes.Kod106()) itemCount=4;
			else if(kod==StkCodes.Kod107()) itemCount=2;
			else if(kod==StkCodes.Kod108()) itemCount=3;
			else if(kod==StkCodes.Kod109()) itemCount=3;
			else if(kod==StkCodes.Kod110()) itemCount=7;
			else if(kod==StkCodes.Kod111()) itemCount=3;
			else if(kod==StkCodes.Kod112()) itemCount=3;
			else if(kod==StkCodes.Kod113() || kod==StkCodes.Kod114()) itemCount=5;
			else if(kod==StkCodes.Kod115()) itemCount=2;
			else if(kod==StkCodes.Kod116()) itemCount=3;
			else if(kod==StkCodes.Kod117()) itemCount=3;
			else if(kod==StkCodes.Kod118()) itemCount=6;
			else if(kod==StkCodes.Kod119()) itemCount=11;
			else if(kod==StkCodes.Kod120()) itemCount=5;
			else if(kod==StkCodes.Kod121()) itemCount=6;
			else if(kod==StkCodes.Kod122()) itemCount=2;
			else if(kod==StkCodes.Kod123()) itemCount=3;
			else if(kod==StkCodes.Kod124()) itemCount=2;
			else if(kod==StkCodes.Kod125()) itemCount=6;
			else if(kod==StkCodes.Kod126()) itemCount=2;
			else if(kod==StkCodes.Kod127()) itemCount=9;
			else if(kod==StkCodes.Kod128() || kod==StkCodes.Kod129()) itemCount=4;
			else if(kod==StkCodes.Kod130()) itemCount=9;
			else if(kod==StkCodes.Kod131() || kod==StkCodes.Kod132()) itemCount=3;
			else if(kod==StkCodes.Kod133()) itemCount=8;
			else if(kod==StkCodes.Kod134()) itemCount=9;
			else if(kod==StkCodes.Kod135()) itemCount=1;
			else if(kod==StkCodes.Kod136()) itemCount=3;
			else if(kod==StkCodes.Kod137()) itemCount=12;
			else if(kod==StkCodes.Kod138()) itemCount=5;
			else if(kod==StkCodes.Kod139()) itemCount=3;
			else if(kod==StkCodes.Kod140()) itemCount=7;
			else if(kod==StkCodes.Kod141()) itemCount=1;
			else if(kod==StkCodes.Kod142() || kod==StkCodes.Kod143()) itemCount=3;
			else if(kod==StkCodes.Kod144()) itemCount=1;
			else if(kod==StkCodes.Kod145()) itemCount=2;
			else if(kod==StkCodes.Kod146()) itemCount=7;
			else if(kod==StkCodes.Kod147()) itemCount=4;
			else if(kod==StkCodes.Kod148()) itemCount = groupReport ? 5 : 3;
			else if(kod==StkCodes.Kod149()) itemCount = groupReport ? 1 : 2;
			else if(kod==StkCodes.Kod150()) itemCount=5;
			else if(kod==StkCodes.Kod151()) itemCount=1;
			else if(kod==StkCodes.Kod152()) itemCount = groupReport ? 13 : 12;
			else if(kod==StkCodes.Kod153()) itemCount=6;
			else if(kod==StkCodes.Kod154()) itemCount=2;
			else if(kod==StkCodes.Kod155()) itemCount=6;
			else if(kod==StkCodes.Kod156() || kod==StkCodes.Kod157()) itemCount=1;
			else if(kod==StkCodes.Kod158()) itemCount=3;
			else if(kod==StkCodes.Kod159()) itemCount=2;
			else if(kod==StkCodes.Kod160()) itemCount=4;
			else if(kod==StkCodes.Kod161()) itemCount=2;
			else if(kod==StkCodes.Kod162()) itemCount=2;
			else if(kod==StkCodes.Kod163()) itemCount=1;
			else if(kod==StkCodes.Kod164()) itemCount=2;
			else if(kod==StkCodes.Kod165() || kod==StkCodes.Kod166()) itemCount=3;
			else if(kod==StkCodes.Kod167()) itemCount=6;
			else if(kod==StkCodes.Kod168()) itemCount=6;
			else if(kod==StkCodes.Kod169()) itemCount=2;
			else if(kod==StkCodes.Kod170()) itemCount=6;
			else if(kod==StkCodes.Kod171()) itemCount=2;
			else if(kod==StkCodes.Kod172()) itemCount=2;
			else if(kod==StkCodes.Kod173()) itemCount=2;
			else if(kod==StkCodes.Kod174()) itemCount=4;
			else if(kod==StkCodes.Kod175()) itemCount=1;
			else if(kod==StkCodes.Kod176()) itemCount=2;
			else if(kod==StkCodes.Kod177()) itemCount=2;
			else if(kod==StkCodes.Kod178()) itemCount = groupReport ? 1 : 2;
			else if(kod==StkCodes.Kod179()) itemCount = groupReport ? 1 : 2;
			else if(kod==StkCodes.Kod180()) itemCount=2;
			else if(kod==StkCodes.Kod181()) itemCount=1;
			else if(kod==StkCodes.Kod182()) { if(groupReport) itemCount=1; }
			else if(kod==StkCodes.Kod183()) itemCount=1;
			else if(kod==StkCodes.Kod184()) itemCount=1;
			else if(kod==StkCodes.Kod185()) itemCount=12;
			else if(kod==StkCodes.Kod186()) itemCount=2;
			else if(kod==StkCodes.Kod187()) itemCount=5;
			else if(kod==StkCodes.Kod188()) itemCount=4;
			else if(kod==StkCodes.Kod189()) itemCount=3;
			else if(kod==StkCodes.Kod190()) itemCount=2;
			else if(kod==StkCodes.Kod191()) itemCount=2;
			else if(kod==StkCodes.Kod192()) itemCount=4;
			else if(kod==StkCodes.Kod193()) itemCount=2;
			else if(kod==StkCodes.Kod194()) itemCount=1;
			else if(kod==StkCodes.Kod195()) itemCount=4;
			else if(kod==StkCodes.Kod196()) itemCount=3;
			else if(kod==StkCodes.Kod197()) itemCount=1;
			else if(kod==StkCodes.Kod198()) itemCount=2;
			else if(kod==StkCodes.Kod199()) itemCount=2;
			else if(kod==StkCodes.Kod200()) itemCount=1;
			else if(kod==StkCodes.Kod201()) itemCount=1;
			else if(kod==StkCodes.Kod202()) itemCount=3;
			else if(kod==StkCodes.Kod203()) itemCount=5;
			else if(kod==StkCodes.Kod204()) itemCount=4;
			else if(kod==StkCodes.Kod205()) itemCount=1;
			else if(kod==StkCodes.Kod206()) itemCount=3;
			else if(kod==StkCodes.Kod207()) itemCount=2;
			else if(kod==StkCodes.Kod208()) { if(groupReport) itemCount=1; }
			else if(kod==StkCodes.Kod209()) { if(groupReport) itemCount=1; }
			else if(kod==StkCodes.Kod210()) itemCount=7;
			else if(kod==StkCodes.Kod211()) itemCount=2;
			else if(kod==StkCodes.Kod212()) itemCount=3;
			else if(kod==StkCodes.Kod213()) itemCount=2;
			else if(kod==StkCodes.Kod214()) itemCount=2;
			else if(kod==StkCodes.Kod215()) itemCount=2;
			else if(kod==StkCodes.Kod216()) itemCount=2;
			else if(kod==StkCodes.Kod217()) itemCount=2;

			// Numbers run from 1 to itemCount inclusive. Example: a kod equal to Kod002 gives
			// itemCount 2, so the keys are kod+"1"+suffix and kod+"2"+suffix. Kod007 runs up to
			// kod+"23"+suffix, and the number gets no padding.
			for(int i=1;i<=itemCount;i++){
				// The number goes straight after kod with no separator, and CaptionSuffix closes
				// the key.
				items.Add(kod + i.ToString() + StkCodes.CaptionSuffix());
			}
			// Kod137 gets its 12 numbered keys plus two more, 14 in all. These two are the bare
			// Kod150 and Kod151 values, without number or CaptionSuffix, so each resolves as its
			// own key rather than as a numbered caption of Kod137.
			if(kod==StkCodes.Kod137()){
				// Added after the numbered keys, so these two entries come last in the result,
				// with Kod150 before Kod151.
				items.Add(StkCodes.Kod150());
				items.Add(StkCodes.Kod151());
			}
			// Kod152 gets two suffixed keys after its numbered ones, giving 13 + 2 = 15 keys for a
			// group report and 12 + 2 = 14 for any other report.
			if(kod==StkCodes.Kod152()){
				// The ExtraSuffix1 key comes before the ExtraSuffix2 key in the result.
				items.Add(kod + StkCodes.ExtraSuffix1());
				items.Add(kod + StkCodes.ExtraSuffix2());
			}
            // Each key is resolved in the order it was added, so the position of an entry in the
            // result matches the position of its key in items.
            foreach(var st in items){
            	// The same repid that chose the counts is passed on, so a caption is looked up for
            	// the report it was counted for.
            	items2.Add(GetCaption(repid, st));
			}
			// Each call builds and returns a new list; nothing is kept between calls.
			return items2;
		}
	}
}
