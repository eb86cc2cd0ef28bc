/*
 * Edits a 24-hour circular diagram by mapping angles to minutes at four minutes per degree. It
 * keeps a sorted list of typed activities between a start angle and an end angle, plus digitised
 * graph points and speed samples. Nearly every change goes through Prepare, which runs three steps
 * in order. It first normalises the activities, then rebuilds the graph edge points, then rewrites
 * the parent datablock's time range, data rows and KM_GRAF. The state is saved as a key/value
 * stream, which also backs undo and redo; a second reader imports an older text format.
 */
namespace lornerex.Welmerio.Objects {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using lornerex.IO;
    using lornerex.Libs.Text;
    using lornerex.Libs.Utils;
    
    
    public class bbDATABLOCK_KOT_EDIT {
        
        /// <summary>
        /// Parent datablock; Prepare, GetPrekryv and TimeToAngle read and write its CAS_OD, CAS_DO
        /// and Data.
        /// </summary>
        private bbDATABLOCK_KOT kot;
        
        private System.DateTime date = System.DateTime.Now;
        
        private double angleMidnight;
        
        private double angleStart;
        
        /// <summary>
        /// An end of 360 with a start of 0 covers the whole dial until activities move it.
        /// </summary>
        private double angleEnd = 360;
        
        /// <summary>
        /// Minutes added to the overspeed times in GetOverspeeds; it is not written by
        /// SaveToStream, so undo and redo leave it unchanged.
        /// </summary>
        private double utcMinuteAdd;
        
        /// <summary>
        /// Undo/redo store of serialized snapshots made by SaveState.
        /// </summary>
        private bbBackupObject backup = new bbBackupObject(20);
        
        public bbDATABLOCK_KOT_EDIT_SETUP SETUP = bbDATABLOCK_KOT_EDIT_SETUP.Default;
        
        public bbDATABLOCK_KOT_EDIT_SPEEDS SPEEDS = new bbDATABLOCK_KOT_EDIT_SPEEDS();

        /// <summary>
        /// Seznam z nahranıch bodù na køivce
        /// </summary>
        public bbDATABLOCK_KOT_GRAPH_POINTS GRAPH = new bbDATABLOCK_KOT_GRAPH_POINTS();
        
        //
        //  Seznam aktivit na datablocku-mapì
        //
        public bbDATABLOCK_KOT_EDIT_ACTIVITIES ACTIVITIES = new bbDATABLOCK_KOT_EDIT_ACTIVITIES();
        
        /// <summary>
        /// DateTime.MinValue in both overlap fields means no overlap is set; GetPrekryv also
        /// returns that value when the range misses the datablock.
        /// </summary>
        public System.DateTime PrekryvOD = System.DateTime.MinValue;
        
        public System.DateTime PrekryvDO = System.DateTime.MinValue;
        
        public bbDATABLOCK_KOT_EDIT(bbDATABLOCK_KOT parentKot) {
            kot = parentKot;
        }
        
        public DateTime DATE {
            get {
                return date;
            }
            set {
                // Each setter of DATE and the three angles reruns Prepare, so one assignment
                // re-normalises activities and rewrites the parent datablock.
                date = value;
                Prepare();
            }
        }
        
        public double ANGLE_MIDNIGHT {
            get {
                return angleMidnight;
            }
            set {
                angleMidnight = value;
                Prepare();
            }
        }
        
        public double ANGLE_START {
            get {
                return angleStart;
            }
            set {
                angleStart = value;
                Prepare();
            }
        }
        
        public double ANGLE_END {
            get {
                return angleEnd;
            }
            set {
                angleEnd = value;
                Prepare();
            }
        }
        
        /// <summary>
        /// Unlike the angle setters, this one does not run Prepare.
        /// </summary>
        public double UtcMinuteAdd {
            get {
                return utcMinuteAdd;
            }
            set {
                utcMinuteAdd = value;
            }
        }
        
        public List<bbDATABLOCK_KOT_EDIT_OVERSPEED> GetOverspeeds() {
            List<bbDATABLOCK_KOT_EDIT_OVERSPEED> l = new List<bbDATABLOCK_KOT_EDIT_OVERSPEED>();
            // A scratch list with the same speed limits collects the samples of one block at a
            // time, so GetMaxSpeed and GetAvgSpeed apply to that block only.
            bbDATABLOCK_KOT_EDIT_SPEEDS sz = new bbDATABLOCK_KOT_EDIT_SPEEDS();
            sz.MAX_SPEED = this.SPEEDS.MAX_SPEED;
            sz.MAX_SPEED_RADIUS = this.SPEEDS.MAX_SPEED_RADIUS;
            sz.MIN_SPEED = this.SPEEDS.MIN_SPEED;
            sz.MIN_SPEED_RADIUS = this.SPEEDS.MIN_SPEED_RADIUS;
            // The samples are ordered relative to ANGLE_START before the walk, so each block's
            // first and last entries give its start and end times.
            this.SPEEDS.SortAndPrepare(this.ANGLE_START);
            foreach (bbDATABLOCK_KOT_EDIT_SPEED i in this.SPEEDS) {
                sz.Add(i);
                // When EndOfBlock marks the end of a run, one overspeed record is built from the
                // collected samples and the scratch list is emptied for the next run.
                if (this.SPEEDS.EndOfBlock(i)) {
                    bbDATABLOCK_KOT_EDIT_OVERSPEED o = new bbDATABLOCK_KOT_EDIT_OVERSPEED();
                    o.CAS_OD = this.AngleToDateTime(sz[0].Angle).AddMinutes(this.utcMinuteAdd);
                    o.CAS_DO = this.AngleToDateTime(sz[(sz.Count - 1)].Angle).AddMinutes(this.utcMinuteAdd);
                    o.MAX = sz.GetMaxSpeed();
                    o.AVG = sz.GetAvgSpeed();
                    l.Add(o);
                    sz.Clear();
                }
            }
            // The records are sorted using the comparison defined on the overspeed type.
            l.Sort();
            return l;
        }
        
        /// <summary>
        /// Returns the first point within 1° of angle and 0.3 of value, checked in list order, or
        /// null if there is none.
        /// </summary>
        public bbDATABLOCK_KOT_GRAPH_POINT TouchPoint(double Angle, double Value) {
            foreach (bbDATABLOCK_KOT_GRAPH_POINT gP in this.GRAPH) {
                double da = bbMath2D.NejmensiUhelMeziUhly(Angle, gP.ANGLE);
                double dv = System.Math.Abs((Value - gP.VALUE));
                if (((da <= 1) 
                            && (dv <= 0.3F))) {
                    return gP;
                }
            }
            return null;
        }
        
        public void RemPoint(bbDATABLOCK_KOT_GRAPH_POINT pt) {
            this.GRAPH.Remove(pt);
            this.Prepare();
        }
        
        public void AddPoint(double Angle, double Value) {
            // Points outside a valid activity span or the radius band are silently dropped.
            if (!(this.PointVJizde(Angle, Value))) {
                return;
            }
            bbDATABLOCK_KOT_GRAPH_POINT pt = new bbDATABLOCK_KOT_GRAPH_POINT();
            pt.ANGLE = Angle;
            pt.VALUE = Value;
            this.GRAPH.Add(pt);
            this.Prepare();
        }
        
        public bool PointVJizde(double Angle, double Value) {
            // The radius band has a 0.5 margin: with KmRadiusStart 10 and KmRadiusEnd 20, values
            // from 9.5 to 20.5 pass.
            if (((Value < (this.SETUP.KmRadiusStart - 0.5)) || (Value > (this.SETUP.KmRadiusEnd + 0.5)))) {
                return false;
            }
            // The angle must also fall inside an activity of the a.cz.닌늢() type, between its start
            // and the next activity's angle (or ANGLE_END for the last).
            foreach (bbDATABLOCK_KOT_EDIT_ACTIVITY act in this.ACTIVITIES) {
                if (((act.TYP == a.cz.닌늢()) 
                            && bbMath2D.UhelJeMeziUhly(Angle, act.ANGLE, this.ActivityAngleEnd(act), true))) {
                    return true;
                }
            }
            return false;
        }
        
        public void RemoveEdgePoints() {
            int i = 0;
            while ((i < this.GRAPH.Count)) {
                // The index only advances when nothing was removed, so consecutive edge points are
                // all removed.
                if (this.GRAPH[i].Edge) {
                    this.GRAPH.RemoveAt(i);
                }
                else {
                    i = (i + 1);
                }
            }
        }
        
        public double FindNearestPointValue(double Angle) {
            double Shortest = double.MaxValue;
            // This default is returned when no non-edge point is valid; with radii 10 and 20 it is
            // 5.
            double RetValue = ((this.SETUP.KmRadiusEnd - this.SETUP.KmRadiusStart) / 2);
            foreach (bbDATABLOCK_KOT_GRAPH_POINT pt in this.GRAPH) {
                // Edge points are skipped so generated points never feed the values of new edge
                // points.
                if (((pt.Edge == false) 
                            && this.PointVJizde(pt.ANGLE, pt.VALUE))) {
                    double D = bbMath2D.NejmensiUhelMeziUhly(Angle, pt.ANGLE);
                    if ((D < Shortest)) {
                        Shortest = D;
                        RetValue = pt.VALUE;
                    }
                }
            }
            return RetValue;
        }
        
        public void AddEdgePoints() {
            bbDATABLOCK_KOT_EDIT_ACTIVITIES acts = new bbDATABLOCK_KOT_EDIT_ACTIVITIES();
            // Only activities of the a.cz.닌늢() type are kept, in the order of the sorted
            // ACTIVITIES list.
            foreach (bbDATABLOCK_KOT_EDIT_ACTIVITY act in this.ACTIVITIES) {
                if ((act.TYP == a.cz.닌늢())) {
                    acts.Add(act);
                }
            }
            // Each gap between two consecutive such activities gets a pair of edge points: one at
            // the first activity's end and one at the next one's start.
            for (int i = 0; (i < (acts.Count - 1)); i = (i + 1)) {
                // ActivityAngleEnd looks in the full ACTIVITIES list, so the gap starts at the
                // next activity of any type.
                double aS = this.ActivityAngleEnd(acts[i]);
                double aE = acts[(i + 1)].ANGLE;
                double v1 = this.FindNearestPointValue(aS);
                double v2 = this.FindNearestPointValue(aE);
                // Both edge points take the mean of the two nearest values; for example v1 4 and
                // v2 6 give vS 5.
                double vS = (v1 + ((v2 - v1) / 2));
                bbDATABLOCK_KOT_GRAPH_POINT pt;
                pt = new bbDATABLOCK_KOT_GRAPH_POINT();
                pt.VALUE = vS;
                pt.ANGLE = aS;
                pt.Edge = true;
                this.GRAPH.Add(pt);
                pt = new bbDATABLOCK_KOT_GRAPH_POINT();
                pt.VALUE = vS;
                pt.ANGLE = aE;
                pt.Edge = true;
                this.GRAPH.Add(pt);
            }
        }
        
        private void PrepareGraphPoints() {
            foreach (bbDATABLOCK_KOT_GRAPH_POINT gP in this.GRAPH) {
                // Each angle is snapped to the 0.25° grid and its minutes from the start angle are
                // recomputed before sorting.
                gP.ANGLE = this.RoundAngle(gP.ANGLE);
                gP.MIN_FROM_START = this.AngleToMinutes(this.angleStart, gP.ANGLE);
            }
            this.GRAPH.Sort();
        }
        //
        //  Pøipravit body na køivce tak, aby co nejvíc pøesnì vysvìtlovaly aktivity
        //
        
        public void PrepareGraph() {
            // Old edge points are removed first so repeated Prepare calls don't pile them up. The
            // list is sorted before edge points are added, then sorted again to place the new
            // points.
            this.RemoveEdgePoints();
            this.PrepareGraphPoints();
            this.AddEdgePoints();
            this.PrepareGraphPoints();
        }
        
        public double CalcDist() {
            // The radius band is split into thirds. Only moves between the lower third and the
            // upper third count; values in the middle third leave the state unchanged.
            double Thr = (((this.SETUP.KmRadiusEnd - this.SETUP.KmRadiusStart) / 3));
            double MinV = (this.SETUP.KmRadiusStart + Thr);
            double MaxV = (this.SETUP.KmRadiusEnd - Thr);
            double Dist = 0;
            // Mo is -1 before the first extreme is seen, 0 after a low point and 1 after a high
            // point. Each switch between low and high adds 5. For radii 0 and 9 (bounds 3 and 6),
            // the values 2, 7, 1 give 10.
            int Mo = -1;
            foreach (bbDATABLOCK_KOT_GRAPH_POINT pt in this.GRAPH) {
                if (this.PointVJizde(pt.ANGLE, pt.VALUE)) {
                    if ((pt.VALUE < MinV)) {
                        if ((Mo == 1)) {
                            Dist = (Dist + 5);
                        }
                        Mo = 0;
                    }
                    if ((pt.VALUE > MaxV)) {
                        if ((Mo == 0)) {
                            Dist = (Dist + 5);
                        }
                        Mo = 1;
                    }
                }
            }
            return Dist;
        }
        
        public bbDATABLOCK_KOT_EDIT_ACTIVITY TouchActivity(double angle) {
            double ClosestAngle = double.MaxValue;
            bbDATABLOCK_KOT_EDIT_ACTIVITY ActForAngle = null;
            foreach (bbDATABLOCK_KOT_EDIT_ACTIVITY act in this.ACTIVITIES) {
                // The activity with the smallest bbMath2D.UhelMeziUhly angle from its start to the
                // given angle wins; the result is null when there are no activities.
                double CltAng = bbMath2D.UhelMeziUhly(act.ANGLE, angle, true);
                if ((CltAng < ClosestAngle)) {
                    ClosestAngle = CltAng;
                    ActForAngle = act;
                }
            }
            return ActForAngle;
        }
        
        public bbDATABLOCK_KOT_EDIT_ACTIVITY TouchActivityStart(double angle) {
            double ClosestAngle = double.MaxValue;
            bbDATABLOCK_KOT_EDIT_ACTIVITY ActForAngle = null;
            foreach (bbDATABLOCK_KOT_EDIT_ACTIVITY act in this.ACTIVITIES) {
                // Unlike TouchActivity, this uses bbMath2D.NejmensiUhelMeziUhly, so an activity
                // start on either side of the angle can match.
                double diff =  bbMath2D.NejmensiUhelMeziUhly(act.ANGLE, angle);
                if ((diff < ClosestAngle)) {
                    ActForAngle = act;
                    ClosestAngle = diff;
                }
            }
            return ActForAngle;
        }
        
        public void MoveActivity(bbDATABLOCK_KOT_EDIT_ACTIVITY act, double addAngle) {
            // The moved angle is snapped to the 0.25° grid, and Prepare then re-sorts and
            // re-normalises the whole list.
            act.ANGLE = this.RoundAngle((act.ANGLE + addAngle));
            this.Prepare();
        }
        
        /// <summary>
        /// An activity ends where the next one in the sorted list starts; the last one ends at
        /// angleEnd, and an empty list gives 0.
        /// </summary>
        public double ActivityAngleEnd(bbDATABLOCK_KOT_EDIT_ACTIVITY act) {
            if ((this.ACTIVITIES.Count == 0)) {
                return 0;
            }
            // If act is not in the list, IndexOf returns -1 and the first activity's angle is
            // returned.
            int i = this.ACTIVITIES.IndexOf(act);
            if ((i == (this.ACTIVITIES.Count - 1))) {
                return this.angleEnd;
            }
            else {
                return this.ACTIVITIES[(i + 1)].ANGLE;
            }
        }
        
        public double AngleToNextActivity(double forAngle) {
            // Starting at 359 means that with no activities the result is 359.
            double dist = 359;
            foreach (bbDATABLOCK_KOT_EDIT_ACTIVITY itAct in this.ACTIVITIES) {
                double dif = bbMath2D.UhelMeziUhly(forAngle, itAct.ANGLE, true);
                if ((dif < dist)) {
                    dist = dif;
                }
            }
            return dist;
        }
        
        /// <summary>
        /// The first activity's previous start is ANGLE_START; otherwise it is the start of the
        /// activity before it in the list.
        /// </summary>
        public double ActivityPrevAngleStart(bbDATABLOCK_KOT_EDIT_ACTIVITY act) {
            if ((this.ACTIVITIES.Count == 0)) {
                return 0;
            }
            int i = this.ACTIVITIES.IndexOf(act);
            if ((i == 0)) {
                return this.ANGLE_START;
            }
            else {
                return this.ACTIVITIES[(i - 1)].ANGLE;
            }
        }
        
        /// <summary>
        /// Snaps every activity to the grid, recomputes its minutes from the start angle and sorts
        /// the list.
        /// </summary>
        private void PrepareActivities() {
            foreach (bbDATABLOCK_KOT_EDIT_ACTIVITY act in this.ACTIVITIES) {
                act.ANGLE = this.RoundAngle(act.ANGLE);
                act.MIN_FROM_START = this.AngleToMinutes(this.angleStart, act.ANGLE);
            }
            this.ACTIVITIES.Sort();
        }
        
        private void FixStartActivity() {
            bbDATABLOCK_KOT_EDIT_ACTIVITY act;
            // The start angle is tied to the activity found by TouchActivity from angleStart; with
            // no activities nothing is changed.
            act = this.TouchActivity(this.angleStart);
            if (act == null) {
                return;
            }
            if ((act.TYP != a.cz.닌닇())) {
                // The field is assigned directly, not ANGLE_START, because the property setter
                // would call Prepare and re-enter this method.
                this.angleStart = act.ANGLE;
            }
            else {
                // If the matching activity has the a.cz.닌닇() type but sits elsewhere, another
                // activity of that type is added at angleStart.
                if ((act.ANGLE != this.angleStart)) {
                    bbDATABLOCK_KOT_EDIT_ACTIVITY na = new bbDATABLOCK_KOT_EDIT_ACTIVITY();
                    na.ANGLE = this.angleStart;
                    na.TYP = a.cz.닌닇();
                    this.ACTIVITIES.Add(na);
                }
            }
            this.PrepareActivities();
            this.FixEndActivity();
        }
        
        private void FixEndActivity() {
            bbDATABLOCK_KOT_EDIT_ACTIVITY act;
            // With no activities, the end is set half a turn after the start.
            if ((this.ACTIVITIES.Count == 0)) {
                this.angleEnd = this.RoundAngle((this.angleStart + 180));
            }
            this.PrepareActivities();
            this.RemoveRedundantActivities();
            // If the last activity lies further from the start than angleEnd does, angleEnd is
            // moved out to that activity.
            if (bbMath2D.UhelMeziUhly(this.angleStart, this.ACTIVITIES[(this.ACTIVITIES.Count - 1)].ANGLE, true) > bbMath2D.UhelMeziUhly(this.angleStart, this.angleEnd, true)) {
                this.angleEnd = this.ACTIVITIES[(this.ACTIVITIES.Count - 1)].ANGLE;
            }
            // The last activity must have the a.cz.닌닇() type. It is retyped when it sits exactly
            // on angleEnd; otherwise a new activity of that type is added at angleEnd.
            if ((this.ACTIVITIES.Count > 0)) {
                act = this.ACTIVITIES[(this.ACTIVITIES.Count - 1)];
                if ((act.TYP != a.cz.닌닇())) {
                    if ((act.ANGLE == this.angleEnd)) {
                        act.TYP = a.cz.닌닇();
                    }
                    else {
                        bbDATABLOCK_KOT_EDIT_ACTIVITY na = new bbDATABLOCK_KOT_EDIT_ACTIVITY();
                        na.ANGLE = this.angleEnd;
                        na.TYP = a.cz.닌닇();
                        this.ACTIVITIES.Add(na);
                    }
                }
            }
        }

        /// <summary>
        /// Pokud se aktivita zanoøí do druhé, vymaže se
        /// </summary>
        private void RemoveRedundantActivities() {
            // The first pass removes zero-length activities, whose next activity starts at the
            // same angle. The last activity is never checked here.
            int i = 0;
            while ((i < (this.ACTIVITIES.Count - 1))) {
                if ((this.ActivityAngleEnd(this.ACTIVITIES[i]) == this.ACTIVITIES[i].ANGLE)) {
                    this.ACTIVITIES.RemoveAt(i);
                }
                else {
                    i = (i + 1);
                }
            }
            //
            //  Odstranit opakující se aktivity vedle sebe
            //
            i = 0;
            // The second pass merges neighbours of the same TYP by removing the later one, so each
            // TYP change marks a real boundary.
            while ((i < (this.ACTIVITIES.Count - 1))) {
                bbDATABLOCK_KOT_EDIT_ACTIVITY iA = this.ACTIVITIES[i];
                bbDATABLOCK_KOT_EDIT_ACTIVITY iB = this.ACTIVITIES[(i + 1)];
                if ((iA.TYP == iB.TYP)) {
                    this.ACTIVITIES.Remove(iB);
                }
                else {
                    i = (i + 1);
                }
            }
        }
        
        /// <summary>
        /// FixStartActivity also runs FixEndActivity, which may append an activity, so redundant
        /// ones are removed again afterwards.
        /// </summary>
        private void NormalizeActivities() {
            this.FixStartActivity();
            this.RemoveRedundantActivities();
        }
        
        public void SetActivityType(bbDATABLOCK_KOT_EDIT_ACTIVITY act, string TYP) {
            act.TYP = TYP;
            this.Prepare();
        }
        
        public void VlozitAktivitu(double Angle) {
            bbDATABLOCK_KOT_EDIT_ACTIVITY nAct = null;
            // dst is the rounded angle to the nearest activity; 0 means one already sits here, so
            // nothing is added.
            double dst = this.RoundAngle(this.AngleToNextActivity(Angle));
            if ((dst == 0)) {
                return;
            }
            //
            //  Pokud je pøíliš blízko u další aktivity, hodí se tam
            //  END ITEM aktivitu
            //
            if ((dst <= 1)) {
                nAct = new bbDATABLOCK_KOT_EDIT_ACTIVITY();
                nAct.ANGLE = this.RoundAngle(Angle);
                nAct.TYP = a.cz.늩늗();
                this.ACTIVITIES.Add(nAct);
                this.Prepare();
                return;
            }
            //  Blizko nebo zadaný ANGLE je v jiné aktivitì
            dst = (dst / 2);
            if ((dst > 4)) {
                dst = 4;
            }
            // The new activity copies the TYP of the activity found by TouchActivity, or uses
            // a.cz.닌닇() when there is none.
            string TYP = a.cz.닌닇();
            bbDATABLOCK_KOT_EDIT_ACTIVITY Activity = this.TouchActivity(Angle);
            if ((Activity != null)) {
                TYP = Activity.TYP;
            }
            //    Vlozit END ITEM
            nAct = new bbDATABLOCK_KOT_EDIT_ACTIVITY();
            nAct.ANGLE = this.RoundAngle(Angle);
            nAct.TYP = a.cz.늩늗();
            this.ACTIVITIES.Add(nAct);
            //    Vlozit Nova k ten end item
            nAct = new bbDATABLOCK_KOT_EDIT_ACTIVITY();
            nAct.ANGLE = this.RoundAngle((Angle - dst));
            nAct.TYP = TYP;
            this.ACTIVITIES.Add(nAct);
            this.Prepare();
        }
        
        public void OdstranitAktivitu(bbDATABLOCK_KOT_EDIT_ACTIVITY act) {
            this.ACTIVITIES.Remove(act);
            this.Prepare();
        }

        /// <summary>
        /// Uloží objekt do streamu
        /// </summary>
        public void SaveToStream(Stream s) {
            // The stream is a flat list of key/value pairs. Activities and graph points are each
            // announced by a key with a null value and then write themselves to the same stream.
            using (bbPropStreamFormatter frm = new bbPropStreamFormatter(s)) {
                // LoadFromStream has no branch for this first key, so reading skips it.
                frm.WriteValue(a.cz.늩닒(), a.cz.늩닀());
                frm.WriteValue(a.cz.늩뉲(), this.DATE);
                frm.WriteValue(a.cz.늩뉥(), this.ANGLE_MIDNIGHT);
                frm.WriteValue(a.cz.늩뉳(), this.ANGLE_START);
                frm.WriteValue(a.cz.늩늯(), this.ANGLE_END);
                foreach (bbDATABLOCK_KOT_EDIT_ACTIVITY act in this.ACTIVITIES) {
                    frm.WriteValue(a.cz.늩늁(), null);
                    act.SaveToStream(s);
                }
                foreach (bbDATABLOCK_KOT_GRAPH_POINT pnt in this.GRAPH) {
                    frm.WriteValue(a.cz.늩뉧(), null);
                    pnt.SaveToStream(s);
                }
                frm.WriteValue(a.cz.늩닍(), this.SPEEDS.MIN_SPEED);
                frm.WriteValue(a.cz.늩뉵(), this.SPEEDS.MIN_SPEED_RADIUS);
                frm.WriteValue(a.cz.늩뉦(), this.SPEEDS.MAX_SPEED);
                frm.WriteValue(a.cz.늩늤(), this.SPEEDS.MAX_SPEED_RADIUS);
                // Each speed is written as an angle key followed by a radius key; the reader
                // relies on this order.
                foreach (bbDATABLOCK_KOT_EDIT_SPEED spd in this.SPEEDS) {
                    frm.WriteValue(a.cz.늩늇(), spd.Angle);
                    frm.WriteValue(a.cz.늩뉹(), spd.Radius);
                }
                // The SETUP block is announced by a key, and a closing key then ends the record,
                // which makes LoadFromStream stop.
                frm.WriteValue(a.cz.늩늦(), null);
                this.SETUP.SaveToStream(s);
                frm.WriteValue(a.cz.늩뉩(), null);
            }
        }
        
        /// <summary>
        /// The collections are cleared first. Angles and the date go straight into fields, so
        /// Prepare doesn't run on a half-loaded state; callers run it afterwards. SETUP is not
        /// reset before loading.
        /// </summary>
        public void LoadFromStream(Stream s) {
            this.ACTIVITIES.Clear();
            this.GRAPH.Clear();
            this.SPEEDS.Clear();
            using (bbPropStreamFormatter frm = new bbPropStreamFormatter(s)) {
                // Reading stops at the end of the stream or at the closing key written by
                // SaveToStream, whichever comes first.
                while (!(frm.Eof)) {
                    string k = frm.ReadKey();
                    object v = frm.ReadValue().Value;
                    if ((k == a.cz.늩뉲())) {
                        this.date = ((System.DateTime)(v));
                    }
                    if ((k == a.cz.늩뉥())) {
                        this.angleMidnight = ((double)(v));
                    }
                    if ((k == a.cz.늩뉳())) {
                        this.angleStart = ((double)(v));
                    }
                    if ((k == a.cz.늩늯())) {
                        this.angleEnd = ((double)(v));
                    }
                    if ((k == a.cz.늩늁())) {
                        bbDATABLOCK_KOT_EDIT_ACTIVITY act;
                        act = new bbDATABLOCK_KOT_EDIT_ACTIVITY();
                        act.LoadFromStream(s);
                        this.ACTIVITIES.Add(act);
                    }
                    if ((k == a.cz.늩뉧())) {
                        bbDATABLOCK_KOT_GRAPH_POINT pnt;
                        pnt = new bbDATABLOCK_KOT_GRAPH_POINT();
                        pnt.LoadFromStream(s);
                        this.GRAPH.Add(pnt);
                    }
                    if ((k == a.cz.늩늦())) {
                        this.SETUP.LoadFromStream(s);
                    }
                    if ((k == a.cz.늩닍())) {
                        this.SPEEDS.MIN_SPEED = ((double)(v));
                    }
                    if ((k == a.cz.늩뉵())) {
                        this.SPEEDS.MIN_SPEED_RADIUS = ((double)(v));
                    }
                    if ((k == a.cz.늩뉦())) {
                        this.SPEEDS.MAX_SPEED = ((double)(v));
                    }
                    if ((k == a.cz.늩늤())) {
                        this.SPEEDS.MAX_SPEED_RADIUS = ((double)(v));
                    }
                    if ((k == a.cz.늩늇())) {
                        bbDATABLOCK_KOT_EDIT_SPEED spd;
                        spd = new bbDATABLOCK_KOT_EDIT_SPEED();
                        spd.Angle = ((double)(v));
                        this.SPEEDS.Add(spd);
                    }
                    // A radius is attached to the most recently read speed, so it is ignored if no
                    // speed angle came before it.
                    if (((k == a.cz.늩뉹()) 
                                && (this.SPEEDS.Count > 0))) {
                        this.SPEEDS[(this.SPEEDS.Count - 1)].Radius = ((double)(v));
                    }
                    if ((k == a.cz.늩뉩())) {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Naète data ze formátu pro TMS 2000
        /// </summary>
        public void LoadFromOldStyleStream(Stream s) {
            // The older format is ASCII text with keyword-tagged values. SPEEDS is not cleared.
            this.ACTIVITIES.Clear();
            this.GRAPH.Clear();
            using (StdReader sr = new StdReader(s, System.Text.Encoding.ASCII)) {
                sr.SkipSpaces();
                while (!(sr.Eof())) {
                    string k = sr.ReadWord();
                    if ((k == a.cz.늩닖())) {
                        // Angles in this format are stored in hundredths of a degree (4500 becomes
                        // 45°). They are set through the properties, so each one triggers Prepare.
                        this.ANGLE_MIDNIGHT = (Convert.ToDouble(sr.ReadString()) / 100);
                    }
                    if ((k == a.cz.늩늇())) {
                        this.ANGLE_START = (Convert.ToDouble(sr.ReadString()) / 100);
                    }
                    if ((k == a.cz.늩늬())) {
                        this.ANGLE_END = (Convert.ToDouble(sr.ReadString()) / 100);
                    }
                    // The values after these keywords are read and discarded.
                    if ((k == a.cz.늩뉭())) {
                        sr.ReadWord();
                    }
                    if ((k == a.cz.늩는())) {
                        sr.ReadWord();
                    }
                    if ((k == a.cz.늩닔())) {
                        sr.ReadWord();
                    }
                    if ((k == a.cz.늩닁())) {
                        sr.ReadWord();
                    }
                    // Each activity record holds an angle, an ignored word, the TYP string and
                    // another ignored word, in that order.
                    if ((k == a.cz.늩늭())) {
                        bbDATABLOCK_KOT_EDIT_ACTIVITY act;
                        act = new bbDATABLOCK_KOT_EDIT_ACTIVITY();
                        act.ANGLE = (Convert.ToDouble(sr.ReadString()) / 100);
                        sr.ReadWord();
                        act.TYP = sr.ReadString();
                        sr.ReadWord();
                        this.ACTIVITIES.Add(act);
                    }
                    if ((k == a.cz.늩닕())) {
                        bbDATABLOCK_KOT_GRAPH_POINT point;
                        point = new bbDATABLOCK_KOT_GRAPH_POINT();
                        // The graph value comes before the angle and is in pixels; it is converted
                        // to millimetres at 300 DPI.
                        point.VALUE = bbConvert.PXtoMMbyDPI(Convert.ToDouble(sr.ReadString()), 300);
                        point.ANGLE = (Convert.ToDouble(sr.ReadString()) / 100);
                        this.GRAPH.Add(point);
                    }
                    sr.SkipSpaces();
                }
            }
        }
        
        /// <summary>
        /// Records the current state as a snapshot; call it before a change so Undo can return to
        /// it.
        /// </summary>
        public void SaveState() {
            MemoryStream s = new MemoryStream();
            this.SaveToStream(s);
            this.backup.SaveState(s);
        }
        
        public void Undo() {
            MemoryStream s = null;
            // At the top of the history the current state is serialized and passed along, so Redo
            // can return to it.
            if (this.backup.TopState) {
                s = new MemoryStream();
                this.SaveToStream(s);
                s = (this.backup.Undo(s) as MemoryStream);
            }
            else {
                s = (this.backup.Undo() as MemoryStream);
            }
            if ((s == null)) {
                return;
            }
            // The restored stream is rewound before reading, and Prepare rebuilds derived data,
            // because LoadFromStream does not.
            s.Position = 0;
            this.LoadFromStream(s);
            this.Prepare();
        }
        
        public void Redo() {
            MemoryStream s = (this.backup.Redo() as MemoryStream);
            if ((s == null)) {
                return;
            }
            s.Position = 0;
            this.LoadFromStream(s);
            this.Prepare();
        }
        
        public void SetPrekryv(DateTime CAS_OD, DateTime CAS_DO) {
            this.PrekryvOD = CAS_OD;
            this.PrekryvDO = CAS_DO;
        }
        
        /// <summary>
        /// The stored overlap is clipped to the datablock's range. With a datablock from 08:00 to
        /// 12:00 and an overlap from 07:00 to 09:00, the result is 08:00 to 09:00; an overlap
        /// outside the range gives MinValue for both.
        /// </summary>
        public void GetPrekryv(out DateTime CAS_OD, out DateTime CAS_DO) {
            CAS_OD = this.PrekryvOD;
            CAS_DO = this.PrekryvDO;
            if (((CAS_DO <= this.kot.CAS_OD) 
                        || (CAS_OD >= this.kot.CAS_DO))) {
                CAS_OD = DateTime.MinValue;
                CAS_DO = DateTime.MinValue;
                return;
            }
            if ((CAS_OD < this.kot.CAS_OD)) {
                CAS_OD = this.kot.CAS_OD;
            }
            if ((CAS_DO > this.kot.CAS_DO)) {
                CAS_DO = this.kot.CAS_DO;
            }
        }
        
        private void ShiftToUniversalTime() {
            // Dif is the offset in minutes between CAS_OD and its UTC form, and it is applied to
            // the range and to every data row.
            double Dif = this.kot.CAS_OD.ToUniversalTime().Subtract(this.kot.CAS_OD).TotalMinutes;
            this.kot.CAS_OD = this.kot.CAS_OD.AddMinutes(Dif);
            this.kot.CAS_DO = this.kot.CAS_DO.AddMinutes(Dif);
            foreach (bbDATA rw in this.kot.Data) {
                rw.CAS = rw.CAS.AddMinutes(Dif);
            }
        }
        /// <summary>
        /// Pøedìlat do seznamu bbDATA Datablocku pro pøístup k datùm
        /// </summary>
        private void UpdateDatablockData() {
            // CAS_OD is the start of DATE's day plus the minutes from the midnight angle to the
            // start angle; with midnight at 0° and start at 90° that is 06:00. CAS_DO adds the
            // minutes from start to end.
            DateTime nOD = bbDateTime.StartOfTheDay(this.DATE);
            nOD = nOD.AddMinutes(this.AngleToMinutes(this.ANGLE_MIDNIGHT, this.ANGLE_START));
            this.kot.CAS_OD = nOD;
            this.kot.CAS_DO = nOD.AddMinutes(this.AngleToMinutes(this.ANGLE_START, this.ANGLE_END));
            // Data is rebuilt from scratch, with one row per activity at its time and TYP.
            this.kot.Data.Clear();
            foreach (bbDATABLOCK_KOT_EDIT_ACTIVITY act in this.ACTIVITIES) {
                DateTime tim = nOD.AddMinutes(this.AngleToMinutes(this.ANGLE_START, act.ANGLE));
                this.kot.Data.Add(tim, act.TYP, 0, 0, false, false, false);
            }
            // KM_GRAF takes the CalcDist result rounded to an integer.
            this.kot.KM_GRAF = ((int)(Math.Round(this.CalcDist())));
            // The shift runs last, so every stored time is converted to UTC together.
            this.ShiftToUniversalTime();
        }
        
        public double RoundAngle(double angle) {
            angle = bbMath2D.OrezUhel(angle);
            // The angle is rounded to hundredths and then truncated down to a multiple of 25
            // hundredths: 12.37 becomes 1237, then 49 × 25 = 1225, which gives 12.25.
            return (((int)(Math.Round((angle * 100)))) / 25 * 25d / 100d);
        }
        
        public double AngleToMinutes(double angleod, double angledo) {
            double Result = bbMath2D.UhelMeziUhly(angleod, angledo, true);
            // Four minutes per degree makes a full 360° turn equal 1440 minutes, one day; 90°
            // gives 360 minutes.
            double r24 = 4;
            return Math.Round((Result * r24));
        }
        
        public double TimeToAngle(DateTime time) {
            double m = (this.kot.CAS_OD - time).TotalMinutes;
            // A quarter degree per minute is the inverse of the rate in AngleToMinutes.
            double r24 = 0.25;
            double addAngle = (m * r24);
            return this.RoundAngle((this.angleStart + addAngle));
        }
        
        public DateTime AngleToTime(double angle) {
            double m = AngleToMinutes(this.ANGLE_MIDNIGHT, angle);
            DateTime t;
            // The time is built on today's date, not on DATE.
            t = bbDateTime.StartOfTheDay(DateTime.Now).AddMinutes(m);
            double Od = ((this.kot.CAS_OD.Hour * 100) 
                        + this.kot.CAS_OD.Minute);
            double Do = ((t.Hour * 100) 
                        + t.Minute);
            // Comparing HHMM values places a time that falls before the datablock's start time on
            // the next day. With a start at 22:00 (2200), 01:30 (130) is moved ahead 24 hours.
            if ((Do < Od)) {
                t = t.AddHours(24);
            }
            return t;
        }
        
        /// <summary>
        /// Uses the same base as UpdateDatablockData but without the UTC shift.
        /// </summary>
        public DateTime AngleToDateTime(double angle) {
            DateTime date = bbDateTime.StartOfTheDay(this.DATE);
            date = date.AddMinutes(this.AngleToMinutes(this.ANGLE_MIDNIGHT, this.ANGLE_START));
            return date.AddMinutes(this.AngleToMinutes(this.ANGLE_START, angle));
        }
        
        /// <summary>
        /// The order matters: activities are normalised before graph edge points are derived from
        /// them, and both are done before the parent datablock is rewritten.
        /// </summary>
        public void Prepare() {
            this.NormalizeActivities();
            this.PrepareGraph();
            this.UpdateDatablockData();
        }
    }
}
