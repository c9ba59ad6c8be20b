/*
 * Runs a modal dialog in which the user picks elements and load options, then calls the data
 * loader to load data for them and commits or rolls back the result on the dialog's own SQL
 * handle. On create, the dialog connects w_Aufbau and w_hSql, shows the last load time and reads
 * the saved option bits from the profile. The two list boxes then fill themselves from the loader
 * and from those bits. Each list item carries a numeric value, and GetElemente and GetOptions each
 * OR the values of the selected items into one bitmask. The Ok handler passes both masks to the
 * loader, and after a committed load it sends a click to pbEsc. On destroy, the connections are
 * closed, the options are written back to the profile, and the window in CiFenster slot 20 gets
 * PM.Hallo if data changed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Sql;
using Pelsaria.PPJ.Runtime.Vis;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.PelsaLin.Basis;
using Pelsaria.PelsaLin.Basis.Enums;
using Pelsaria.PelsaLin.General;
using Int = Pelsaria.PelsaLin.Basis.Int;

namespace Pelsaria.PelsaLin.Chefinfo;

/// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/dlgCiLiquiLoadData.cs.xml" />
public class dlgCiLiquiLoadData : clsGlobalDialog
{
    /// <summary>
    /// Supplies the element list, the last load date, error texts and the success log, and performs
    /// the load itself in the Ok handler.
    /// </summary>
    public fcCif_LiDataLoadHandler      w_DataLoader = new fcCif_LiDataLoadHandler(  );
    /// <summary>
    /// Connected on create and disconnected on destroy; passed to Load as its first argument.
    /// </summary>
    public fcCif_tLiZeilenAufbau        w_Aufbau     = new fcCif_tLiZeilenAufbau(  );
    /// <summary>
    /// Set to 1 only after a committed load; it makes the Ok handler click pbEsc and makes the
    /// destroy handler notify the window in slot 20.
    /// </summary>
    public SalNumber                    w_bChange    = ( SalNumber )0;
    /// <summary>
    /// Bitmask of CI_LIQUI_LoadOptions values: read from the profile on create, shown by
    /// SetOptions, and replaced by GetOptions when Ok is pressed.
    /// </summary>
    public SalNumber                    w_nOptions   = ( SalNumber )0;
    /// <summary>
    /// The dialog's own SQL handle, connected on create; the element query, the last-date query,
    /// the load, the commit and the rollback all run on it, and destroy disconnects it.
    /// </summary>
    public SalSqlHandle                 w_hSql       = SalSqlHandle.Null;

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/dlgCiLiquiLoadData.dlgCiLiquiLoadData_Constructor/*" />
    public dlgCiLiquiLoadData(  )
    {
        // Registers the instance in the static slot before InitializeComponent; Dispose clears the
        // slot only if it still points at this instance, so a newer dialog's registration is left
        // in place.
        App.Statics.dlgCiLiquiLoadData = this;
        InitializeComponent(  );
    }

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/dlgCiLiquiLoadData.ModalDialog/*" />
    public static SalNumber ModalDialog( Control owner )
    {
        // Each call builds a fresh dialog, whose constructor replaces the static registration, and
        // returns the ShowDialog result converted to SalNumber.
        SalNumber l_nReturn = ( SalNumber )( (SalForm)new dlgCiLiquiLoadData(  ) ).ShowDialog( owner );
        return l_nReturn;

    } // ModalDialog

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/dlgCiLiquiLoadData.FromHandle/*" />
    [System.Diagnostics.DebuggerStepThrough]
    public static dlgCiLiquiLoadData FromHandle( SalWindowHandle handle )
    {
        // Looks up the window for the handle with this class as the expected type and casts the
        // result.
        return (dlgCiLiquiLoadData)( SalWindow.FromHandle(
            handle, typeof( dlgCiLiquiLoadData ) ) );
    } // FromHandle

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/dlgCiLiquiLoadData.SetElemente/*" />
    public SalNumber SetElemente(  )
    {
        // Rebuilds lbElement from the loader's list of used elements; each entry gives a display
        // text, a numeric value that GetElemente ORs together, and a preselection flag.
        clsGlobalNumberBoolStringList l_NBS        = new clsGlobalNumberBoolStringList(  );
        SalNumber                    i            = ( SalNumber )0;
        SalString                    l_sElement   = "";
        SalNumber                    l_nSelected  = ( SalNumber )0;
        SalNumber                    l_nData      = ( SalNumber )0;
        {
            using( new SalContext( this ) )
            {
                // The query runs on w_hSql, so the handle must already be connected, which the
                // UMSG.Create handler does.
                l_NBS = w_DataLoader.GetUsedElements( w_hSql );

                // A null list means the query failed: the error text is shown and lbElement keeps
                // its old items; 0 is returned in both cases, so the result does not reveal the
                // outcome.
                if( (clsGlobalNumberBoolStringList)l_NBS != null )
                {
                    // Clearing first keeps a repeated call from appending duplicates.
                    lbElement.ListClear(  );

                    for( ; i < l_NBS.ItemCount(  ); i++ )
                    {
                        // Fills the three ref locals for index i; the same locals are reused for
                        // every item.
                        l_NBS.Item( i, ref l_nData, ref l_nSelected, ref l_sElement  );

                        lbElement.AddValue( l_sElement, (SalBoolean)l_nSelected, l_nData );
                    } // for
                } // if
                else
                {
                    Basis.Int.MessageCancel( w_DataLoader.GetErrorText(  ) );
                    return ( SalNumber )0;
                } // else
            }

            return ( SalNumber )0;

        }
    } // SetElemente

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/dlgCiLiquiLoadData.GetElemente/*" />
    public SalNumber GetElemente(  )
    {
        // Builds a bitmask by ORing the values of all selected lbElement items; for example,
        // selected items with values 1 and 4 give 5, and no selection gives 0, which the Ok
        // handler treats as nothing chosen.
        SalNumber i       = ( SalNumber )0;
        SalNumber result  = ( SalNumber )0;
        {
            using( new SalContext( this ) )
            {
                // Skips the scan when no item is selected, leaving result at 0.
                if( (Boolean)lbElement.ListQueryMultiCount(  ) )
                {
                    for( ; i < lbElement.ListQueryCount(  ); i++ )
                    {
                        if( (Boolean)lbElement.ListQueryState( i ) )
                        {
                            result |= lbElement.ListGetValue( i );
                        } // if
                    } // for
                }

                return result;
            }
        }
    } // GetElemente

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/dlgCiLiquiLoadData.SetOptions/*" />
    public SalNumber SetOptions( SalNumber p_nOptions )
    {
        {
            using( new SalContext( this ) )
            {
                // Refills lbOption with four fixed entries; each entry's value is its
                // CI_LIQUI_LoadOptions value, and it starts selected when that bit is set in
                // p_nOptions, so GetOptions reads back the same bits for these four options.
                lbOption.ListClear(  );

                lbOption.AddValue( Pelsaria.PelsaLin.General.Int.CifLiquiGetLoadOptionNameX( (SalNumber)(Enum)(CI_LIQUI_LoadOptions.gdat_selected) ),
                                   (SalBoolean)( p_nOptions & (SalNumber)(Enum)(CI_LIQUI_LoadOptions.gdat_selected) ),
                                   (SalNumber)(Enum)(CI_LIQUI_LoadOptions.gdat_selected) );

                lbOption.AddValue( Pelsaria.PelsaLin.General.Int.CifLiquiGetLoadOptionNameX( (SalNumber)(Enum)(CI_LIQUI_LoadOptions.gdat_change) ),
                                   (SalBoolean)( p_nOptions & (SalNumber)(Enum)(CI_LIQUI_LoadOptions.gdat_change) ),
                                   (SalNumber)(Enum)(CI_LIQUI_LoadOptions.gdat_change) );

                lbOption.AddValue( Pelsaria.PelsaLin.General.Int.CifLiquiGetLoadOptionNameX( (SalNumber)(Enum)(CI_LIQUI_LoadOptions.gdat_noXform) ),
                                   (SalBoolean)( p_nOptions & (SalNumber)(Enum)(CI_LIQUI_LoadOptions.gdat_noXform) ),
                                   (SalNumber)(Enum)(CI_LIQUI_LoadOptions.gdat_noXform) );

                lbOption.AddValue( Pelsaria.PelsaLin.General.Int.CifLiquiGetLoadOptionNameX( (SalNumber)(Enum)(CI_LIQUI_LoadOptions.gdat_noLog) ),
                                   (SalBoolean)( p_nOptions & (SalNumber)(Enum)(CI_LIQUI_LoadOptions.gdat_noLog) ),
                                   (SalNumber)(Enum)(CI_LIQUI_LoadOptions.gdat_noLog) );
            }

            // Returns 0 regardless of the input.
            return ( SalNumber )0;

        }
    } // SetOptions

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/dlgCiLiquiLoadData.GetOptions/*" />
    public SalNumber GetOptions(  )
    {
        // Same scan as GetElemente, but over lbOption; the Ok handler stores the result in
        // w_nOptions and the destroy handler writes it to the profile.
        SalNumber i       = ( SalNumber )0;
        SalNumber result  = ( SalNumber )0;
        {
            using( new SalContext( this ) )
            {
                if( (Boolean)lbOption.ListQueryMultiCount(  ) )
                {
                    for( ; i < lbOption.ListQueryCount(  ); i++ )
                    {
                        if( (Boolean)lbOption.ListQueryState( i ) )
                        {
                            result |= lbOption.ListGetValue( i );
                        } // if
                    } // for
                }

                return result;
            }
        }
    } // GetOptions

    #region WindowActions

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/dlgCiLiquiLoadData.dlgCiLiquiLoadData_WindowActions/*" />
    void dlgCiLiquiLoadData_WindowActions( object sender, WindowActionsEventArgs e )
    {
        // Routes the dialog's own actions to the handlers below; other action types are not
        // handled here.
        switch( e.ActionType )
        {
            case UMSG.Create:
            {
                dlgCiLiquiLoadData_OnUMSG_Create( sender, e );
            }
            break;
            case Sys.SAM_CreateComplete:
            {
                dlgCiLiquiLoadData_OnSAM_CreateComplete( sender, e );
            }
            break;
            case UMSG.Destroy:
            {
                dlgCiLiquiLoadData_OnUMSG_Destroy( sender, e );
            }
            break;
            case Sys.SAM_Help:
            {
                dlgCiLiquiLoadData_OnSAM_Help( sender, e );
            }
            break;
        }
    } // dlgCiLiquiLoadData_WindowActions

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/dlgCiLiquiLoadData.dlgCiLiquiLoadData_OnUMSG_Create/*" />
    void dlgCiLiquiLoadData_OnUMSG_Create( object sender, WindowActionsEventArgs e )
    {
        e.Handled = true;
        this.CenterWindow( );

        // Both connections are opened here, before the element query, the date query or any load
        // uses them.
        w_Aufbau.Connect(  );
        Basis.Int.SqlConnectAndPreserve( ref w_hSql, (SalNumber)true );

        // The call result tells whether the query worked; a failure shows the loader's error text,
        // while success with an empty date leaves dfsInfo unchanged.
        if( (Boolean)w_DataLoader.GetLastDataLoadDate( w_hSql, out SalDateTime l_dtLastUpdated ) )
        {
            if( (Boolean)l_dtLastUpdated )
            {
                // The date and the time are formatted with the global date and time formats and
                // fill the ##1 and ##2 placeholders of the translated text.
                dfsInfo.Text = Basis.Int.NLSTranslate(
                    "Zuletzt aktualisiert am ##1 um ##2.",
                    l_dtLastUpdated.ToString( Pelsaria.PelsaLin.Basis.Var.Statics.gsDateFormat ),
                    l_dtLastUpdated.ToString( Pelsaria.PelsaLin.Basis.Var.Statics.gsTimeFormat ) );
            } // if
        } // if
        else
        {
            Basis.Int.MessageCancel( w_DataLoader.GetErrorText(  ) );
        } // else

        // Reads the saved option mask from profile section "Offene Posten" under this window's
        // item name, defaulting to 0; the destroy handler writes the same key, so the last options
        // come back on the next open.
        w_nOptions = Basis.Int.ProfileReadNumber( "Offene Posten", Basis.Int.StrGetItemNameX( this ), (SalNumber)0 );
    } // dlgCiLiquiLoadData_OnUMSG_Create

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/dlgCiLiquiLoadData.dlgCiLiquiLoadData_OnSAM_CreateComplete/*" />
    void dlgCiLiquiLoadData_OnSAM_CreateComplete( object sender, WindowActionsEventArgs e )
    {
        e.Handled = true;

        // Once creation is complete, focus goes to Ok and the wait cursor is turned off.
        this.pbOk.SetFocus(  );
        Sal.WaitCursor( false );
    } // dlgCiLiquiLoadData_OnSAM_CreateComplete

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/dlgCiLiquiLoadData.dlgCiLiquiLoadData_OnUMSG_Destroy/*" />
    void dlgCiLiquiLoadData_OnUMSG_Destroy( object sender, WindowActionsEventArgs e )
    {
        e.Handled = true;

        // Closes both connections opened in the create handler.
        w_Aufbau.Disconnect(  );
        w_hSql.Disconnect(  );

        // PM.Hallo is posted to that window's handle only after a committed load and only if
        // CiFenster reports slot 20 as open; since the message is posted, that window handles it
        // after this handler returns.
        if( (Boolean)w_bChange &&
            (Boolean)Pelsaria.PelsaLin.General.Var.Statics.CiFenster.Open( (SalNumber)20 ) )
        {
            Pelsaria.PelsaLin.General.Var.Statics.CiFenster.haWndFenster[20].PostMessage(
                PM.Hallo, (SalNumber)0, (SalNumber)0 );
        } // if

        // Saves the options currently checked in lbOption, not w_nOptions, so option changes are
        // kept even when no load was started.
        Basis.Int.ProfileWriteNumber( "Offene Posten", Basis.Int.StrGetItemNameX( this ), this.GetOptions(  ) );

        Sal.WaitCursor( false );
    } // dlgCiLiquiLoadData_OnUMSG_Destroy

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/dlgCiLiquiLoadData.dlgCiLiquiLoadData_OnSAM_Help/*" />
    void dlgCiLiquiLoadData_OnSAM_Help( object sender, WindowActionsEventArgs e )
    {
        e.Handled = true;
        fcGlobal_NetHelp.ShowHelp( 1037, (SalNumber)(Enum)(Hilfe_Cif.hilfe_CI_Liqui) );
    } // dlgCiLiquiLoadData_OnSAM_Help

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/pbSelectAll.pbSelectAll_WindowActions/*" />
    void pbSelectAll_WindowActions( object sender, WindowActionsEventArgs e )
    {
        if( e.ActionType == 8198 )
        {
            pbSelectAll_OnSAM_Click( sender, e );
        }
    } // pbSelectAll_WindowActions

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/pbSelectAll.pbSelectAll_OnSAM_Click/*" />
    void pbSelectAll_OnSAM_Click( object sender, WindowActionsEventArgs e )
    {
        e.Handled = true;

        // Passes -1 with true to select all items of lbElement; the deselect button passes false
        // instead.
        lbElement.SetListSelectedItems( -1, true );
    } // pbSelectAll_OnSAM_Click

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/pbDeselectAll.pbDeselectAll_WindowActions/*" />
    void pbDeselectAll_WindowActions( object sender, WindowActionsEventArgs e )
    {
        if( e.ActionType == 8198 )
        {
            pbDeselectAll_OnSAM_Click( sender, e );
        }
    } // pbDeselectAll_WindowActions

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/pbDeselectAll.pbDeselectAll_OnSAM_Click/*" />
    void pbDeselectAll_OnSAM_Click( object sender, WindowActionsEventArgs e )
    {
        e.Handled = true;

        lbElement.SetListSelectedItems( -1, false );
    } // pbDeselectAll_OnSAM_Click

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/pbSelectChanged.pbSelectChanged_WindowActions/*" />
    void pbSelectChanged_WindowActions( object sender, WindowActionsEventArgs e )
    {
        switch( e.ActionType )
        {
            case Sys.SAM_Create:
            {
                pbSelectChanged_OnSAM_Create( sender, e );
            }
            break;
            case Sys.SAM_Click:
            {
                pbSelectChanged_OnSAM_Click( sender, e );
            }
            break;
        }
    } // pbSelectChanged_WindowActions

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/pbSelectChanged.pbSelectChanged_OnSAM_Create/*" />
    void pbSelectChanged_OnSAM_Create( object sender, WindowActionsEventArgs e )
    {
        e.Handled = true;

        pbSelectChanged.ImageId = PIC_ID.PIC_FLATOk;

        // Sets the image and the translated tooltip text, then passes SAM_Create on to the class
        // so its own create handling still runs.
        pbSelectChanged.Init( Basis.Int.NLSTranslate( "Nur Elemente zu geänderten Aufbauzeilen selektieren" ) );

        Sal.SendClassMessage( Sys.SAM_Create, Sys.wParam, Sys.lParam );
    } // pbSelectChanged_OnSAM_Create

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/pbSelectChanged.pbSelectChanged_OnSAM_Click/*" />
    void pbSelectChanged_OnSAM_Click( object sender, WindowActionsEventArgs e )
    {
        e.Handled = true;

        // Re-sending SAM_Create to lbElement reruns lbElement_OnSAM_Create, which rebuilds the
        // list with the loader's preselection; by then the dialog is visible, so the select-all
        // fallback there does not fire.
        lbElement.SendMessage( Sys.SAM_Create, 0, 0 );
    } // pbSelectChanged_OnSAM_Click

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/lbElement.lbElement_WindowActions/*" />
    void lbElement_WindowActions( object sender, WindowActionsEventArgs e )
    {
        if( e.ActionType == 8193 )
        {
            lbElement_OnSAM_Create( sender, e );
        }
    } // lbElement_WindowActions

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/lbElement.lbElement_OnSAM_Create/*" />
    void lbElement_OnSAM_Create( object sender, WindowActionsEventArgs e )
    {
        e.Handled = true;

        SetElemente(  );

        // At first creation the dialog is not yet visible, and if the loader preselected nothing,
        // all elements are selected through a click sent to pbSelectAll; on later rebuilds the
        // dialog is visible, so the loader's selection stays as delivered, even if it is empty.
        if( (Boolean)!this.IsVisible(  ) &&
            (Boolean)!GetElemente(  ) )
        {
            pbSelectAll.SendMessage( Sys.SAM_Click, 0, 0 );
        }
    } // lbElement_OnSAM_Create

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/lbOption.lbOption_WindowActions/*" />
    void lbOption_WindowActions( object sender, WindowActionsEventArgs e )
    {
        switch( e.ActionType )
        {
            case Sys.SAM_Create:
            {
                lbOption_OnSAM_Create( sender, e );
            }
            break;
            case Sys.SAM_Click:
            {
                lbOption_OnSAM_Click( sender, e );
            }
            break;
        }
    } // lbOption_WindowActions

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/lbOption.lbOption_OnSAM_Create/*" />
    void lbOption_OnSAM_Create( object sender, WindowActionsEventArgs e )
    {
        e.Handled = true;

        // Shows the mask held in w_nOptions, which the UMSG.Create handler reads from the profile.
        SetOptions( w_nOptions );
    } // lbOption_OnSAM_Create

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/lbOption.lbOption_OnSAM_Click/*" />
    void lbOption_OnSAM_Click( object sender, WindowActionsEventArgs e )
    {
        e.Handled = true;

        SalNumber l_nIndex = lbOption.ListGetFocusIndex(  );

        // Acts only when the focused item is selected: an item with value 1 unselects the
        // gdat_change entry, one with value 2 unselects the gdat_selected entry, and any other
        // value changes nothing.
        if( (Boolean)lbOption.GetListItemState( l_nIndex ) )
        {
            switch ( (Int32)lbOption.ListGetValue( l_nIndex ) )
            {
                case 1:
                {
                    lbOption.SelectValue( (SalNumber)(Enum)(CI_LIQUI_LoadOptions.gdat_change), 0 );
                }
                break;
                case 2:
                {
                    lbOption.SelectValue( (SalNumber)(Enum)(CI_LIQUI_LoadOptions.gdat_selected), 0 );
                }
                break;
            }
        }
    } // lbOption_OnSAM_Click

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/dfsTyp.dfsTyp_WindowActions/*" />
    void dfsTyp_WindowActions( object sender, WindowActionsEventArgs e )
    {
        if( e.ActionType == 16686 )
        {
            dfsTyp_OnPM_Hallo( sender, e );
        }
    } // dfsTyp_WindowActions

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/dfsTyp.dfsTyp_OnPM_Hallo/*" />
    void dfsTyp_OnPM_Hallo( object sender, WindowActionsEventArgs e )
    {
        e.Handled = true;

        // A nonzero wParam means lParam carries a string handle whose text is shown; zero clears
        // the field.
        if( (Boolean)Sys.wParam )
        {
            dfsTyp.Text = (SalString)SalString.FromHandle( (IntPtr)Sys.lParam, false );
        }
        else
        {
            dfsTyp.Clear(  );
        }

        // Repaints the field at once rather than waiting for a later paint pass.
        dfsTyp.Refresh(  );
    } // dfsTyp_OnPM_Hallo

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/ccProgress.ccProgress_WindowActions/*" />
    void ccProgress_WindowActions( object sender, WindowActionsEventArgs e )
    {
        switch( e.ActionType )
        {
            case Sys.SAM_Create:
            {
                ccProgress_OnSAM_Create( sender, e );
            }
            break;
            case PM.Hallo:
            {
                ccProgress_OnPM_Hallo( sender, e );
            }
            break;
        }
    } // ccProgress_WindowActions

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/ccProgress.ccProgress_OnSAM_Create/*" />
    void ccProgress_OnSAM_Create( object sender, WindowActionsEventArgs e )
    {
        e.Handled = true;

        // The meter starts at 0.
        ccProgress.SetProgress( 0 );
    } // ccProgress_OnSAM_Create

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/ccProgress.ccProgress_OnPM_Hallo/*" />
    void ccProgress_OnPM_Hallo( object sender, WindowActionsEventArgs e )
    {
        e.Handled = true;

        // wParam is the current entry and lParam the total: for wParam 2 and lParam 8 the meter
        // gets 2 / 8 * 100 = 25, and the text reads "Eintrag 2 von 8", since both numbers are
        // joined with "~" to fill ##1 and ##2; a zero wParam resets the meter and clears the text.
        if( (Boolean)Sys.wParam )
        {
            ccProgress.SetProgress( ( Sys.wParam / Sys.lParam * 100 ).Round() );

            dfsFortschritt.Text = Basis.Int.NLSStrReplaceX(
                Basis.Int.NLSTranslate( "Eintrag ##1 von ##2" ), Sys.wParam.ToString( 0 ) + "~" + Sys.lParam.ToString( 0 ) );
        } // if
        else
        {
            ccProgress.SetProgress( 0 );
            dfsFortschritt.Clear(  );
        } // else
    } // ccProgress_OnPM_Hallo

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/pbOk.pbOk_WindowActions/*" />
    void pbOk_WindowActions( object sender, WindowActionsEventArgs e )
    {
        if( e.ActionType == 8198 )
        {
            pbOk_OnSAM_Click( sender, e );
        }
    } // pbOk_WindowActions

    /// <include file="Documentation.cs.xml" path="doc/Pelsaria.PelsaLin.Chefinfo/pbOk.pbOk_OnSAM_Click/*" />
    void pbOk_OnSAM_Click( object sender, WindowActionsEventArgs e )
    {
        e.Handled = true;

        // The wait cursor is on and Ok is disabled while the handler runs, so a second click
        // cannot start another load; finally restores both, also after the early return or an
        // exception.
        Sal.WaitCursor( true );

        pbOk.DisableWindow(  );

        try
        {
            // An empty element mask stops here with a message whose result goes to e.Return, and
            // nothing is passed to the loader.
            if( (Boolean)!GetElemente(  ) )
            {
                e.Return = Basis.Int.MessageCancel( Basis.Int.NLSTranslate( "Bitte wählen Sie zuerst die einzulesenden Elemente aus." ) );
                return;
            }

            // The checked options are stored before the load; the same value is used for Load and
            // for the log check below.
            w_nOptions = GetOptions(  );

            // GetElemente is called again to pass the element mask; dfsTyp and ccProgress are
            // handed to the loader together with the handle and w_Aufbau.
            if( (Boolean)w_DataLoader.Load( w_Aufbau, w_hSql, GetElemente(  ), w_nOptions, this.dfsTyp, this.ccProgress, 1 ) )
            {
                // Commits on the same handle the load used; the flag set next triggers the close
                // below and the notification on destroy.
                Basis.Int.GlobalSqlCommit( w_hSql );

                w_bChange = (SalNumber)1;

                Basis.Int.MessageInfo( Basis.Int.NLSTranslate( "Das Laden von Daten wurde erfolgreich beendet." ) );
            } // if
            else
            {
                // Rolls back, then appends the loader's error text, if there is any, after two
                // line breaks.
                Basis.Int.GlobalSqlRollback( w_hSql );

                SalString l_sErrorText = w_DataLoader.GetErrorText(  );
                if( (Boolean)l_sErrorText )
                {
                    l_sErrorText = "\r\n\r\n" +
                        Basis.Int.NLSStrReplaceX( Basis.Int.NLSTranslate( "Fehlertext: ##1" ), l_sErrorText );
                }

                Basis.Int.MessageCancel( Basis.Int.NLSTranslate( "Das Laden von Daten wurde fehlerbedingt abgebrochen." ) + l_sErrorText );
            }

            // The success log is shown in a separate window whenever it has entries and gdat_noLog
            // is not set; this check runs whether or not Load succeeded.
            if( ( (Boolean)w_DataLoader.i_Success.Count(  ) &&
                  (Boolean)!( w_nOptions & (SalNumber)(Enum)(CI_LIQUI_LoadOptions.gdat_noLog))
                ) )
            {
                wndOpHinweisliste l_wHinweis = wndOpHinweisliste.CreateWindow(
                    Sys.hWndMDI, Basis.Int.NLSTranslate( "Es wurden folgenden Aktionen ausgeführt:" ) );

                l_wHinweis.AddHinweis( w_DataLoader.i_Success.Get(  ) );

                l_wHinweis.SetOptimalDialogWidth(  );

                l_wHinweis.PostMessage( wndOpHinweisliste.PM_SetFocus, 0, 0 );
            }

            // After a committed load, a click is sent to pbEsc.
            if( (Boolean)w_bChange )
            {
                pbEsc.SendMessage( Sys.SAM_Click, 0, 0 );
            }
        }
        catch( Exception l_exc )
        {
            // Any exception from the steps above is shown as a message box.
            Basis.Int.MessageCancel( l_exc.Message );
        }
        finally
        {
            pbOk.EnableWindow(  );
            Sal.WaitCursor( false );
        }
    } // pbOk_OnSAM_Click

    #endregion WindowActions

    #region Windows Form Designer generated code

    /// <summary>
    /// Designer container, disposed in Dispose when it is not null.
    /// </summary>
    IContainer components = null;
    protected clsGlobalLabel label1;
    public clsGlobalPBFlatSelectAll pbSelectAll;
    public clsGlobalPBFlatSelectNone pbDeselectAll;
    public clsGlobalPBFlat pbSelectChanged;
    public clsGlobalRadioListBox lbElement;
    protected clsGlobalLabel label2;
    public clsGlobalRadioListBox lbOption;
    protected clsGlobalGroup groupBox1;
    public clsGlobalAnzString dfsTyp;
    public VisMeter ccProgress;
    public clsGlobalAnzString dfsFortschritt;
    public clsGlobalAnzString dfsInfo;

    /// <summary>
    /// Sets up and places the controls; frame1, ClientArea, dfsAktion, pbOk and pbEsc are not
    /// declared in this class, so they are only sized, placed or wired here, and every handler
    /// above is attached through WindowActions.
    /// </summary>
    private void InitializeComponent(  )
    {
        this.label1 = new( );
        this.pbSelectAll = new( );
        this.pbDeselectAll = new( );
        this.pbSelectChanged = new( );
        this.lbElement = new( );
        this.label2 = new( );
        this.lbOption = new( );
        this.groupBox1 = new( );
        this.dfsFortschritt = new( );
        this.ccProgress = new( );
        this.dfsTyp = new( );
        this.dfsInfo = new( );
        this.frame1.SuspendLayout(  );
        this.ClientArea.SuspendLayout(  );
        this.groupBox1.SuspendLayout(  );
        this.SuspendLayout(  );

        this.frame1.Controls.Add( this.lbOption );
        this.frame1.Controls.Add( this.lbElement );
        this.frame1.Controls.Add( this.pbSelectChanged );
        this.frame1.Controls.Add( this.pbDeselectAll );
        this.frame1.Controls.Add( this.pbSelectAll );
        this.frame1.Controls.Add( this.label2 );
        this.frame1.Controls.Add( this.label1 );
        this.frame1.Controls.Add( this.groupBox1 );

        this.frame1.Size = new System.Drawing.Size( 489, 355 );

        this.frame1.Controls.SetChildIndex( this.groupBox1, 0 );
        this.frame1.Controls.SetChildIndex( this.label1, 0 );
        this.frame1.Controls.SetChildIndex( this.label2, 0 );
        this.frame1.Controls.SetChildIndex( this.dfsAktion, 0 );
        this.frame1.Controls.SetChildIndex( this.pbSelectAll, 0 );
        this.frame1.Controls.SetChildIndex( this.pbDeselectAll, 0 );
        this.frame1.Controls.SetChildIndex( this.pbSelectChanged, 0 );
        this.frame1.Controls.SetChildIndex( this.lbElement, 0 );
        this.frame1.Controls.SetChildIndex( this.lbOption, 0 );

        // 
        // dfsAktion
        // 
        this.dfsAktion.Size = new System.Drawing.Size( 469, 33 );
        this.dfsAktion.Visible = false;

        // 
        // pbOk
        // 
        this.pbOk.Location = new System.Drawing.Point( 311, 370 );
        this.pbOk.TabIndex = 2;
        this.pbOk.WindowActions += new WindowActionsEventHandler( this.pbOk_WindowActions );
        // 
        // pbEsc
        // 
        this.pbEsc.Location = new System.Drawing.Point( 397, 370 );
        this.pbEsc.TabIndex = 3;
        this.ClientArea.Controls.Add( this.dfsInfo );

        this.ClientArea.Size = new System.Drawing.Size( 489, 407 );

        this.ClientArea.Controls.SetChildIndex( this.frame1, 0 );
        this.ClientArea.Controls.SetChildIndex( this.dfsInfo, 0 );
        this.ClientArea.Controls.SetChildIndex( this.pbOk, 0 );
        this.ClientArea.Controls.SetChildIndex( this.pbEsc, 0 );
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point( 10, 8 );
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size( 360, 14 );
        this.label1.TabIndex = 1;
        this.label1.Text = "Es können Daten zu folgenden Elementen geladen werden:";

        // 
        // pbSelectAll
        // 
        this.pbSelectAll.Location = new System.Drawing.Point( 409, 4 );
        this.pbSelectAll.Name = "pbSelectAll";
        this.pbSelectAll.Size = new System.Drawing.Size( 24, 22 );
        this.pbSelectAll.TabIndex = 2;
        this.pbSelectAll.WindowActions += new WindowActionsEventHandler( this.pbSelectAll_WindowActions );
        // 
        // pbDeselectAll
        // 
        this.pbDeselectAll.Location = new System.Drawing.Point( 433, 4 );
        this.pbDeselectAll.Name = "pbDeselectAll";
        this.pbDeselectAll.Size = new System.Drawing.Size( 24, 22 );
        this.pbDeselectAll.TabIndex = 3;
        this.pbDeselectAll.WindowActions += new WindowActionsEventHandler( this.pbDeselectAll_WindowActions );
        // 
        // pbSelectChanged
        // 
        this.pbSelectChanged.ImageName = "table_ok.png";
        this.pbSelectChanged.Location = new System.Drawing.Point( 457, 4 );
        this.pbSelectChanged.Name = "pbSelectChanged";
        this.pbSelectChanged.Size = new System.Drawing.Size( 24, 22 );
        this.pbSelectChanged.TabIndex = 4;
        this.pbSelectChanged.WindowActions += new WindowActionsEventHandler( this.pbSelectChanged_WindowActions );
        // 
        // lbElement
        // 
        this.lbElement.Location = new System.Drawing.Point( 10, 29 );
        this.lbElement.Name = "lbElement";
        this.lbElement.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
        this.lbElement.Size = new System.Drawing.Size( 471, 92 );
        this.lbElement.Sorted = false;
        this.lbElement.TabIndex = 5;
        this.lbElement.UseCustomTabOffsets = true;
        this.lbElement.WindowActions += new WindowActionsEventHandler( this.lbElement_WindowActions );
        // 
        // label2
        // 
        this.label2.Location = new System.Drawing.Point( 10, 127 );
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size( 360, 14 );
        this.label2.TabIndex = 6;
        this.label2.Text = "Optionen:";
        // 
        // lbOption
        // 
        this.lbOption.Location = new System.Drawing.Point( 10, 148 );
        this.lbOption.Name = "lbOption";
        this.lbOption.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
        this.lbOption.Size = new System.Drawing.Size( 471, 92 );
        this.lbOption.Sorted = false;
        this.lbOption.TabIndex = 7;
        this.lbOption.UseCustomTabOffsets = true;
        this.lbOption.WindowActions += new WindowActionsEventHandler( this.lbOption_WindowActions );
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add( this.dfsFortschritt );
        this.groupBox1.Controls.Add( this.ccProgress );
        this.groupBox1.Controls.Add( this.dfsTyp );
        this.groupBox1.Location = new System.Drawing.Point( 10, 244 );
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size( 471, 101 );
        this.groupBox1.TabIndex = 8;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "Fortschritt";
        // 
        // dfsFortschritt
        // 
        this.dfsFortschritt.Location = new System.Drawing.Point( 288, 79 );
        this.dfsFortschritt.Name = "dfsFortschritt";
        this.dfsFortschritt.Size = new System.Drawing.Size( 168, 17 );
        this.dfsFortschritt.TabIndex = 2;
        this.dfsFortschritt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // ccProgress
        // 
        this.ccProgress.ForeColor = System.Drawing.Color.Blue;
        this.ccProgress.Location = new System.Drawing.Point( 12, 42 );
        this.ccProgress.Name = "ccProgress";
        this.ccProgress.Size = new System.Drawing.Size( 444, 34 );
        this.ccProgress.TabIndex = 1;
        this.ccProgress.WindowActions += new WindowActionsEventHandler( this.ccProgress_WindowActions );
        // 
        // dfsTyp
        // 
        this.dfsTyp.Font = new System.Drawing.Font( "Arial", 8F, ( (System.Drawing.FontStyle)( ( System.Drawing.FontStyle.Bold ) ) ) );
        this.dfsTyp.Location = new System.Drawing.Point( 12, 21 );
        this.dfsTyp.Name = "dfsTyp";
        this.dfsTyp.Size = new System.Drawing.Size( 444, 17 );
        this.dfsTyp.TabIndex = 0;
        this.dfsTyp.WindowActions += new WindowActionsEventHandler( this.dfsTyp_WindowActions );
        // 
        // dfsInfo
        // 
        this.dfsInfo.Location = new System.Drawing.Point( 24, 370 );
        this.dfsInfo.Name = "dfsInfo";
        this.dfsInfo.Size = new System.Drawing.Size( 250, 17 );
        this.dfsInfo.TabIndex = 1;

        this.ClientSize = new System.Drawing.Size( 489, 407 );
        this.Name = "dlgCiLiquiLoadData";
        this.Text = "Laden von Daten";
        this.WindowActions += new WindowActionsEventHandler( this.dlgCiLiquiLoadData_WindowActions );
        this.frame1.ResumeLayout( false );
        this.frame1.PerformLayout(  );
        this.ClientArea.ResumeLayout( false );
        this.groupBox1.ResumeLayout( false );
        this.ResumeLayout( false );
    } // InitializeComponent

    /// <summary>
    /// Disposes the designer container, releases the static registration if it still refers to this
    /// instance, and then lets the base class dispose.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
        if( disposing && ( components != null ) ) components.Dispose(  );
        if( App.Statics.dlgCiLiquiLoadData == this ) App.Statics.dlgCiLiquiLoadData = null;
        base.Dispose( disposing );
    } // Dispose

    #endregion Windows Form Designer generated code

} // dlgCiLiquiLoadData
