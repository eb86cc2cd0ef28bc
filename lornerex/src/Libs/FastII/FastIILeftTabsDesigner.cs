/*
 * Designer for FastIILeftTabs that lets its CommonPanel be edited on the design surface and adds a
 * Next Tab verb.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace lornerex.Libs.FastII;

public class FastIILeftTabsDesigner: ParentControlDesigner
{
    public override void Initialize(IComponent component)
    {
        base.Initialize(component);
        // Other controls get no design panel, though the verb is still added and then does
        // nothing.
        if (base.Control is FastIILeftTabs)
        {
            EnableDesignMode((base.Control as FastIILeftTabs).CommonPanel, "FastIITabsPanelCommonDesigned");
        }
        Verbs.Add(new DesignerVerb("&Next Tab", NextTabVerbClick));
    }

    private void NextTabVerbClick(object sender, EventArgs e)
    {
        if (base.Control is FastIILeftTabs)
        {
            (base.Control as FastIILeftTabs).NextTab();
        }
    }
}
