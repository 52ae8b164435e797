/*
 * Builds an advanced-search dialog from a SearchCriteria list. The constructor walks the criteria
 * once. Each SearchDecorator becomes a heading band, and each filter, text, memo, number or
 * boolean search becomes a caption label plus an editor, laid out in 24-unit rows scaled by
 * AutoScaleDimensions. Each editor is recorded in myControls at the same index as its criterion,
 * so a loaded search file can be pushed back into the existing editors without rebuilding them.
 * The caller's SearchCriteria object is shared and edited in place: the keep-result box and
 * matching combo write to it at once, Save writes it to a file and Load assigns a file's contents
 * into it. When the system option for filtering by the user's location is on, the location filter
 * is pinned to the user's main location and its selector is locked.
 */
namespace CYDETOR.TelroNex.FilterUI {
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using CYDETOR.Localization;
	using CYDETOR.TelroNex.SearchFilter;
	using CYDETOR.TelroNex.Authentication;
	using DevExpress.XtraEditors;
    using CYDETOR.TelroNex.FilterUI.POSFilterUI;
    using CYDETOR.Application;
	
	
	/// <summary>
	/// Keeps only a reference to the criteria passed in. Every editor it builds is initialised with
	/// that list's own Filter and search elements, so the dialog reads and writes the caller's
	/// objects directly.
	/// </summary>
	public class FormAdvancedSearch : DevExpress.XtraEditors.XtraForm {
		/// <summary>
		/// Database setting passed to every editor's Initialize call. The constructor also uses it
		/// to fetch the user authentication and the system option policy.
		/// </summary>
		private CYDETOR.Data.DBSetting myDBSetting;
		/// <summary>
		/// The caller's criteria list, held by reference. The check box and combo handlers and the
		/// Load Search button change it directly, and nothing in this form restores its earlier
		/// state when the dialog is closed.
		/// </summary>
		private CYDETOR.TelroNex.SearchFilter.SearchCriteria myCriteria;
		/// <summary>
		/// Supplies MainLocation, which becomes both bounds of the location filter when filtering
		/// by location is enabled.
		/// </summary>
		private UserAuthentication myUserAuthentication;
		/// <summary>
		/// Parallel to myCriteria. Slot i holds the editor built for criterion i, and stays null
		/// for decorators and for filters whose control type produced no control.
		/// ReloadCriteraControls depends on this alignment.
		/// </summary>
		private Control[] myControls;
		/// <summary>
		/// Copy of the system option, taken once in the constructor. It decides whether the
		/// location filter is forced and locked, and whether Clear leaves the location selector
		/// alone.
		/// </summary>
		private bool myFilterByLocation;

		/// <summary>
		/// Designer component container, disposed in Dispose when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Mirrors SearchCriteria.KeepSearchResult: it is set from that value on Load and writes it
		/// back on every change.
		/// </summary>
		private DevExpress.XtraEditors.CheckEdit chkKeepResult;
		/// <summary>
		/// Index 1 sets MatchAll and any other index clears it. The constructor refills its items.
		/// </summary>
		private DevExpress.XtraEditors.ComboBoxEdit cbMatchingMethod;
        private DevExpress.XtraEditors.PanelControl panel1;
        /// <summary>
        /// Resets every editor found directly on panelCriteria.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton sbtnClear;
		/// <summary>
		/// Registered as the form's CancelButton with DialogResult Cancel, so pressing Esc and
		/// clicking this button both end the dialog with Cancel.
		/// </summary>
		private DevExpress.XtraEditors.SimpleButton sbtnClose;
		private DevExpress.XtraEditors.SimpleButton sbtnLoadSearch;
		private DevExpress.XtraEditors.SimpleButton sbtnSaveSearch;
		/// <summary>
		/// Has no Click handler. Its DialogResult of OK, set in InitializeComponent, is the only
		/// way shown here for the dialog to end with OK.
		/// </summary>
		private DevExpress.XtraEditors.SimpleButton sbtnSearch;
		/// <summary>
		/// Host for all generated rows. Each caption, band and editor is positioned in this
		/// control's own coordinates, starting from its top-left corner.
		/// </summary>
		private DevExpress.XtraEditors.XtraScrollableControl panelCriteria;
		private System.Windows.Forms.Label label8;
		/// <summary>
		/// Used by Load Search. DefaultExt is set in InitializeComponent and the rest of its setup
		/// comes from resources.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		/// <summary>
		/// Used by Save Search, with the same DefaultExt as the open dialog so saved files and
		/// loadable files share an extension.
		/// </summary>
		private System.Windows.Forms.SaveFileDialog saveFileDialog;

		/// <summary>
		/// The steps must run in this order. The designer controls come first, then the fields
		/// CreateCriteriaControls reads, then the combo items, and finally the generated rows.
		/// criteria is used without a null check, so a null argument fails as soon as its Count is
		/// read.
		/// </summary>
		public FormAdvancedSearch(SearchCriteria criteria, CYDETOR.Data.DBSetting dbSetting) {
			InitializeComponent();
			
			// Runs after the designer has built the static controls and before any criterion row
			// is added to panelCriteria.
			FormUtils.AfterInitializeComponent(this);

			// Stored by reference: the dialog works directly on the caller's object rather than on
			// a copy it makes.
			this.myCriteria = criteria;
			this.myDBSetting = dbSetting;
			// Fetched for its MainLocation, which is read only when the location filter is forced.
			this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			// Set after InitializeComponent, so it replaces any icon applied from the form's
			// resources.
			this.Icon = global::CYDETOR.TelroNex.Application.Icon;
			// Read once here. The value holds for the lifetime of this dialog and is consulted by
			// CreateFilterControl and sbtnClear_Click.
			this.myFilterByLocation = SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationAccessRight;
			
			//Init the MatchingMethod combo's items
			this.cbMatchingMethod.Properties.Items.Clear();
			// The two items the designer loaded from resources are cleared and replaced with
			// localized strings for MatchingMethod. Afterwards only the position matters:
			// FormAdvancedSearch_Load and cbMatchingMethod_SelectedIndexChanged both tie index 1
			// to MatchAll, so the second string is the one that means match all.
			this.cbMatchingMethod.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(MatchingMethod)));
			// Called last because each editor's Initialize receives myDBSetting, and the location
			// branch reads myFilterByLocation and myUserAuthentication, all of which are assigned
			// above.
			CreateCriteriaControls();
		}

		/// <summary>
		/// Scales a layout value designed for 96 units by AutoScaleDimensions.Width / 96. With a
		/// width dimension of 120, 280 becomes 120 / 96 * 280 = 350. With 96 every value passes
		/// through unchanged.
		/// </summary>
		int CalcNewWidth(int width) {
			// Math.Round uses round-half-to-even, so at a ratio of 1.25 an input of 2 gives 2.5,
			// which becomes 2, while an input of 6 gives 7.5, which becomes 8, before the integer
			// conversion.
			return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * width));
		}
		
		/// <summary>
		/// Same scaling as CalcNewWidth but on the height dimension, so vertical row spacing
		/// follows its own ratio. For example, a row step of 24 with a height dimension of 144
		/// becomes 144 / 96 * 24 = 36.
		/// </summary>
		int CalcNewHeight(int height) {
			return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * height));
		}
		
		
		/// <summary>
		/// Scales each coordinate on its own axis. Every row and editor position in
		/// CreateCriteriaControls goes through this, so x follows the width ratio and y the height
		/// ratio.
		/// </summary>
		Point CreateNewPoint(int x, int y) {
			return new Point(CalcNewWidth(x), CalcNewHeight(y));
		}
		
		/// <summary>
		/// Size counterpart of CreateNewPoint. Despite the parameter names, x is a width and y is a
		/// height.
		/// </summary>
		Size CreateNewSize(int x, int y) {
			return new Size(CalcNewWidth(x), CalcNewHeight(y));
		}


		/// <summary>
		/// Lays out one row per criterion, in list order, inside panelCriteria. decoratorCount is
		/// the row counter: it advances after each decorator heading and after each of the five
		/// handled element types, and each row sits 24 units below the one before it before
		/// scaling. Example at unit scale with [decorator, filter, text search]: the heading band
		/// is at y 0. The filter caption is at y 26 and its editor at (160, 24). The text caption
		/// is at y 50 and its editor at (160, 48).
		/// </summary>
		void CreateCriteriaControls() {
			// Sized to the whole criteria list, not only the editable entries, so indexes line up
			// with myCriteria. Decorator slots stay null.
			this.myControls = new Control[this.myCriteria.Count];
			// criteriaIdx is declared outside the for statement. decoratorCount counts rows of
			// every kind, not only decorators.
			int criteriaIdx = 0, decoratorCount = 0;
			for (; criteriaIdx < this.myCriteria.Count; criteriaIdx++) {
				// Entries are read as object and dispatched by runtime type. A decorator is tested
				// first, and every other entry is cast to SearchElement, which throws
				// InvalidCastException for an entry of any other type.
				object obj = this.myCriteria[criteriaIdx];
				//Decorator
				if (obj is SearchDecorator) {
					SearchDecorator decorator = obj as SearchDecorator;
					// A decorator becomes a coloured band 280 by 20 units at x 0. It gets no
					// editor and no entry in myControls.
					Panel groupPanel = new Panel();
					groupPanel.Location = CreateNewPoint(0, decoratorCount * 24);
					groupPanel.Size = CreateNewSize(280, 20);
					groupPanel.BackColor = System.Drawing.Color.SeaGreen;
					this.panelCriteria.Controls.Add(groupPanel);
					
					Label label = new Label();
					// Positioned inside groupPanel, so (6, 2) is measured from the band's corner
					// rather than from panelCriteria.
					label.Location = CreateNewPoint(6, 2);
					label.ForeColor = Color.White;
					label.Font = new System.Drawing.Font("Arial", 10F, FontStyle.Bold);
					label.Size = CreateNewSize(148, 17);
					// The heading text comes from the decorator's Caption, drawn in a 148 by 17
					// unit label in bold white.
					label.Text = decorator.Caption;
					groupPanel.Controls.Add(label);
					// Moves the next entry down one row, below the band.
					decoratorCount++;
				}
				else {
					// Every non-decorator entry gets a caption label at x 6, right-aligned within
					// 148 units so it ends just before the editor column at x 160. The label is
					// added before the element type is checked.
					Label label = new Label();
					// The caption sits 2 units below the top of its row, while the editor starts
					// at the row top. The whole offset, row step included, is scaled in one call.
					label.Location = CreateNewPoint(6, 2 + decoratorCount * 24);
					label.Size = CreateNewSize(148, 17);
					label.Text = ((SearchElement)obj).Caption;
					label.TextAlign = ContentAlignment.TopRight;
					// Transparent so the caption shows the panelCriteria background behind it.
					label.BackColor = Color.Transparent;
					this.panelCriteria.Controls.Add(label);
					//Filter
					if (obj is Filter) {
						Filter filter = obj as Filter;
						// The point is computed before decoratorCount moves, so the editor shares
						// its caption's row. criteriaIdx tells the builder which myControls slot
						// to fill.
						CreateFilterControl(filter, CreateNewPoint(160, decoratorCount * 24), criteriaIdx);
						// The row advances even when CreateFilterControl creates nothing, leaving
						// a caption with an empty editor area beside it.
						decoratorCount++;
					}
					else if (obj is TextSearch) {
						TextSearch search = obj as TextSearch;
						// Same placement as filters: column x 160 on the caption's row, with the
						// editor stored in slot criteriaIdx.
						CreateTextSearchControl(search, CreateNewPoint(160, decoratorCount * 24), criteriaIdx);
						decoratorCount++;
					}
					else if (obj is MemoSearch) {
						MemoSearch search = obj as MemoSearch;
						// Memo searches use the same row position and slot rules as text searches.
						CreateMemoSearchControl(search, CreateNewPoint(160, decoratorCount * 24), criteriaIdx);
						decoratorCount++;
					}
					else if (obj is NumberSearch) {
						NumberSearch search = obj as NumberSearch;
						// Number searches get their own editor at the same column and row as their
						// caption.
						CreateNumberSearchControl(search, CreateNewPoint(160, decoratorCount * 24), criteriaIdx);
						decoratorCount++;
					}
					else if (obj is BooleanSearch) {
						BooleanSearch search = obj as BooleanSearch;
						// Boolean searches are the last element type tested in this chain.
						CreateBooleanSearchControl(search, CreateNewPoint(160, decoratorCount * 24), criteriaIdx);
						decoratorCount++;
					}
				}
			}
		}

		/// <summary>
		/// Pushes the values now in myCriteria back into the editors already on screen. It runs
		/// after a saved search has been assigned into myCriteria. It walks criteria positions and
		/// reads myControls at the same index, so it relies on myCriteria keeping the entries and
		/// order the controls were built from. Null slots, such as decorators, are skipped.
		/// </summary>
		void ReloadCriteraControls() {
			for (int idx = 0; idx < this.myCriteria.Count; idx++) {
				// Direct index into myControls, whose length was fixed by the criteria count when
				// the rows were built.
				Control ctl = myControls[idx];
				if (ctl != null) {
					//Filter
					if (myCriteria[idx] is Filter) {
						// A filter is refreshed with ApplyFilter on whichever selector type the
						// slot holds. A slot whose control matches none of the tests below is left
						// unchanged.
						Filter filter = myCriteria[idx] as Filter;
						// IFilterControl is tested first, so custom controls and any selector
						// implementing the interface take this path. The concrete selector tests
						// after it only run for types that do not implement it.
						if (ctl is IFilterControl) {
							((IFilterControl)ctl).ApplyFilter(filter);
						}else if (ctl is UCSalesAgentSelector) {
                            ((UCSalesAgentSelector)ctl).ApplyFilter(filter);
                        }else if (ctl is UCPurchaseAgentSelector) {
                            ((UCPurchaseAgentSelector)ctl).ApplyFilter(filter);
                        }else if (ctl is UCDebtorTypeSelector) {
                            ((UCDebtorTypeSelector)ctl).ApplyFilter(filter);
                        }else if (ctl is UCCreditorTypeSelector) {
                            ((UCCreditorTypeSelector)ctl).ApplyFilter(filter);
                        }else if (ctl is UCAreaSelector) {
                            ((UCAreaSelector)ctl).ApplyFilter(filter);
                        }else if (ctl is UCCreditorSelector) {
                            ((UCCreditorSelector)ctl).ApplyFilter(filter);
                        }else if (ctl is UCCurrencySelector) {
                            ((UCCurrencySelector)ctl).ApplyFilter(filter);
                        }else if (ctl is UCDateSelector) {
                            ((UCDateSelector)ctl).ApplyFilter(filter);
                        }else if (ctl is UCTimeSelector) {
                            ((UCTimeSelector)ctl).ApplyFilter(filter);
                        }else if (ctl is UCDateTimeSelector) {
                            ((UCDateTimeSelector)ctl).ApplyFilter(filter);
                        }else if (ctl is UCDebtorSelector) {
                            ((UCDebtorSelector)ctl).ApplyFilter(filter);
                        }else if (ctl is UCAllDepartmentsSelector) {
                            ((UCAllDepartmentsSelector)ctl).ApplyFilter(filter);
                        }else if (ctl is UCDisplayTermSelector) {
                            ((UCDisplayTermSelector)ctl).ApplyFilter(filter);
                        }else if (ctl is UCItemGroupSelector) {
                            ((UCItemGroupSelector)ctl).ApplyFilter(filter);
                        }else if (ctl is UCItemSelector) {
                            ((UCItemSelector)ctl).ApplyFilter(filter);
                        }else if (ctl is UCLocationSelector) {
                            ((UCLocationSelector)ctl).ApplyFilter(filter);
                        } else if (ctl is UCAllProjectsSelector) {
							((UCAllProjectsSelector)ctl).ApplyFilter(filter);
						} else if (ctl is UCCashBookSelector) {
							((UCCashBookSelector)ctl).ApplyFilter(filter);
                        } else if (ctl is UCJournalEntrySelector) {
							((UCJournalEntrySelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCQuotationSelector) {
							((UCQuotationSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCSalesOrderSelector) {
							((UCSalesOrderSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCDeliveryOrderSelector) {
							((UCDeliveryOrderSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCInvoiceSelector) {
							((UCInvoiceSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCCashSaleSelector) {
							((UCCashSaleSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCDebitNoteSelector) {
							((UCDebitNoteSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCCreditNoteSelector) {
							((UCCreditNoteSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCCancelSOSelector) {
							((UCCancelSOSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCDeliveryReturnSelector) {
							((UCDeliveryReturnSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCRequestQuotationSelector) {
							((UCRequestQuotationSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCPurchaseOrderSelector) {
							((UCPurchaseOrderSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCGoodsReceiveSelector) {
							((UCGoodsReceiveSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCPurchaseInvoiceSelector) {
							((UCPurchaseInvoiceSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCCashPurchaseSelector) {
							((UCCashPurchaseSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCPurchaseReturnSelector) {
							((UCPurchaseReturnSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCCancelPOSelector) {
							((UCCancelPOSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCGoodsReturnSelector) {
							((UCGoodsReturnSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCStockTransferSelector) {
							((UCStockTransferSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCStockAdjustmentSelector) {
							((UCStockAdjustmentSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCStockIssueSelector) {
							((UCStockIssueSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCStockReceiveSelector) {
							((UCStockReceiveSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCStockWriteOffSelector) {
							((UCStockWriteOffSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCStockUOMConversionSelector) {
							((UCStockUOMConversionSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCUpdateStockCostSelector) {
							((UCUpdateStockCostSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCStockAssemblySelector) {
							((UCStockAssemblySelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCStockAssemblyOrderSelector) {
							((UCStockAssemblyOrderSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCUserSelector) {
							((UCUserSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCConsignmentSelector) {
							((UCConsignmentSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCSupplierConsignmentSelector) {
							((UCSupplierConsignmentSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCCashBookEntrySearchAccountSelector) {
							((UCCashBookEntrySearchAccountSelector)ctl).ApplyFilter(filter);
                        } else if (ctl is UCJournalEntrySearchAccountSelector) {
							((UCJournalEntrySearchAccountSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCTaxTypeSelector) {
							((UCTaxTypeSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCPaymentMethodSelector) {
							((UCPaymentMethodSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCARInvoiceSelector) {
							((UCARInvoiceSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCARDNSelector) {
							((UCARDNSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCARCNSelector) {
							((UCARCNSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCARPaymentSelector) {
							((UCARPaymentSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCARRefundSelector) {
							((UCARRefundSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCARDepositSelector) {
							((UCARDepositSelector)ctl).ApplyFilter(filter);							
						} else if (ctl is UCARAPContraSelector) {
							((UCARAPContraSelector)ctl).ApplyFilter(filter);
						} else if (ctl is UCAPInvoiceSelector) {
							((UCAPInvoiceSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCAPDNSelector) {
							((UCAPDNSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCAPCNSelector) {
							((UCAPCNSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCAPPaymentSelector) {
							((UCAPPaymentSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCAPRefundSelector) {
							((UCAPRefundSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCAPDepositSelector) {
							((UCAPDepositSelector)ctl).ApplyFilter(filter);							
                        } else if (ctl is UCPriceCategorySelector) {
							((UCPriceCategorySelector)ctl).ApplyFilter(filter);							
						} else if (ctl is UCShippingMethodSelector) {
							((UCShippingMethodSelector)ctl).ApplyFilter(filter);							
						}
					}
					else if (myCriteria[idx] is TextSearch) {
						// Text, memo, number and boolean searches are refreshed through
						// ResetSearch, given the criterion now held at the same index.
						TextSearch search = myCriteria[idx] as TextSearch;
						// The type check only passes when the slot holds the editor kind matching
						// the criterion. Otherwise nothing is refreshed for that index.
						if (ctl is UCTextSearchEditor) {
							((UCTextSearchEditor)ctl).ResetSearch(search);
						}
					}
					else if (myCriteria[idx] is MemoSearch) {
						// Memo criteria are refreshed only through UCMemoSearchEditor.
						MemoSearch search = myCriteria[idx] as MemoSearch;
						if (ctl is UCMemoSearchEditor) {
							((UCMemoSearchEditor)ctl).ResetSearch(search);
						}
					}
					else if (myCriteria[idx] is NumberSearch) {
						// Number criteria are refreshed only through UCNumberSearchEditor.
						NumberSearch search = myCriteria[idx] as NumberSearch;
						if (ctl is UCNumberSearchEditor) {
							((UCNumberSearchEditor)ctl).ResetSearch(search);
						}
					}
					else if (myCriteria[idx] is BooleanSearch) {
						// Boolean criteria are refreshed only through UCBooleanSearchEditor.
						BooleanSearch search = myCriteria[idx] as BooleanSearch;
						if (ctl is UCBooleanSearchEditor) {
							((UCBooleanSearchEditor)ctl).ResetSearch(search);
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates the editor for one Filter according to its ControlType, places it at pt in
		/// panelCriteria and records it in myControls[ctlIndex]. Every built-in type follows the
		/// same steps: construct the selector, set Location, call Initialize with myDBSetting and
		/// the filter, then add it to the panel and record it. A ControlType with no branch creates
		/// nothing and leaves the slot null.
		/// </summary>
		void CreateFilterControl(Filter filter, Point pt, int ctlIndex) {
			if (filter.ControlType == FilterControlType.Custom) {
				// Custom controls are created by reflection from FilterControlClassName.
				// Type.GetType searches only the calling assembly and mscorlib unless the name is
				// assembly-qualified, and it returns null when the lookup fails. The name must
				// therefore resolve for the GetConstructor call on the result to work.
				System.Reflection.ConstructorInfo constructor = System.Type.GetType(filter.FilterControlClassName).GetConstructor(new System.Type[0]);
				// Only a public parameterless constructor is looked up. Without one, no control is
				// created and the slot stays null.
				if (constructor != null) {
					object obj = constructor.Invoke(new object[0]);
					// Initialize is called only when the object implements IFilterControl. A plain
					// Control is still placed, but it never receives the database setting or the
					// filter.
					if (obj is IFilterControl) {
						((IFilterControl)obj).Initialize(this.myDBSetting, filter);
					}
					// An object that is not a Control is constructed and then dropped, since it
					// cannot be placed on the panel or recorded.
					if (obj is Control) {
						Control ctl = (Control)obj;
						ctl.Location = pt;
						this.panelCriteria.Controls.Add(ctl);
						this.myControls[ctlIndex] = ctl;
					}
				}
			}
			else if (filter.ControlType == FilterControlType.SalesAgent) {
				// Typical built-in branch: Location is set before the control joins panelCriteria.
				// The record in myControls is what ReloadCriteraControls later uses to find it.
				UCSalesAgentSelector ctlSelector = new UCSalesAgentSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.PurchaseAgent) {
				UCPurchaseAgentSelector ctlSelector = new UCPurchaseAgentSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.DebtorType) {
				UCDebtorTypeSelector ctlSelector = new UCDebtorTypeSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.CreditorType) {
				UCCreditorTypeSelector ctlSelector = new UCCreditorTypeSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.Area) {
				UCAreaSelector ctlSelector = new UCAreaSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
            else if (filter.ControlType == FilterControlType.JournalType) {
                UCJournalTypeSelector ctlSelector = new UCJournalTypeSelector();
                ctlSelector.Location = pt;
                ctlSelector.Initialize(myDBSetting, filter);
                panelCriteria.Controls.Add(ctlSelector);
                this.myControls[ctlIndex] = ctlSelector;
            }
			else if (filter.ControlType == FilterControlType.Creditor) {
				UCCreditorSelector ctlSelector = new UCCreditorSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.Currency) {
				UCCurrencySelector ctlSelector = new UCCurrencySelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.Date) {
				UCDateSelector ctlSelector = new UCDateSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.Time) {
				UCTimeSelector ctlSelector = new UCTimeSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.DateTime) {
				UCDateTimeSelector ctlSelector = new UCDateTimeSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.Debtor) {
				UCDebtorSelector ctlSelector = new UCDebtorSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.Department) {
				UCAllDepartmentsSelector ctlSelector = new UCAllDepartmentsSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.DisplayTerm) {
				UCDisplayTermSelector ctlSelector = new UCDisplayTermSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.Item) {
				UCItemSelector ctlSelector = new UCItemSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.ItemGroup) {
				UCItemGroupSelector ctlSelector = new UCItemGroupSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.Location) {
				// With location filtering on, the filter itself is rewritten before Initialize
				// receives it. Its type becomes EqualToFromTo and From and To are both set to the
				// user's MainLocation, so the range covers exactly that one location. This changes
				// the caller's Filter object, not only what is displayed.
				if (this.myFilterByLocation) {
					filter.Type = FilterType.EqualToFromTo;
					filter.From = myUserAuthentication.MainLocation;
					filter.To = myUserAuthentication.MainLocation;
				}
				UCLocationSelector ctlSelector = new UCLocationSelector();
				ctlSelector.Location = pt;
				// Unlike every other built-in selector here, this one is initialised with a third
				// argument, true.
				ctlSelector.Initialize(myDBSetting, filter, true);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
				// Disabled after it has been initialised and added, so the user sees the pinned
				// location but cannot change it. sbtnClear_Click also skips its Reset in this
				// mode.
				if (this.myFilterByLocation) {
					ctlSelector.Enabled = false;
				}
			}
			else if (filter.ControlType == FilterControlType.Project) {
				UCAllProjectsSelector ctlSelector = new UCAllProjectsSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.User) {
				UCUserSelector ctlSelector = new UCUserSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.CashBook) {
				UCCashBookSelector ctlSelector = new UCCashBookSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.JournalEntry) {
				UCJournalEntrySelector ctlSelector = new UCJournalEntrySelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.Quotation) {
				UCQuotationSelector ctlSelector = new UCQuotationSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.SalesOrder) {
				UCSalesOrderSelector ctlSelector = new UCSalesOrderSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.DeliveryOrder) {
				UCDeliveryOrderSelector ctlSelector = new UCDeliveryOrderSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.Invoice) {
				UCInvoiceSelector ctlSelector = new UCInvoiceSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.CashSale) {
				UCCashSaleSelector ctlSelector = new UCCashSaleSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.DebitNote) {
				UCDebitNoteSelector ctlSelector = new UCDebitNoteSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.CreditNote) {
				UCCreditNoteSelector ctlSelector = new UCCreditNoteSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.CancelSO) {
				UCCancelSOSelector ctlSelector = new UCCancelSOSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.DeliveryReturn) {
				UCDeliveryReturnSelector ctlSelector = new UCDeliveryReturnSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.RequestQuotation) {
				UCRequestQuotationSelector ctlSelector = new UCRequestQuotationSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.PurchaseOrder) {
				UCPurchaseOrderSelector ctlSelector = new UCPurchaseOrderSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.GoodsReceive) {
				UCGoodsReceiveSelector ctlSelector = new UCGoodsReceiveSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.PurchaseInvoice) {
				UCPurchaseInvoiceSelector ctlSelector = new UCPurchaseInvoiceSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.CashPurchase) {
				UCCashPurchaseSelector ctlSelector = new UCCashPurchaseSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.PurchaseReturn) {
				UCPurchaseReturnSelector ctlSelector = new UCPurchaseReturnSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.CancelPO) {
				UCCancelPOSelector ctlSelector = new UCCancelPOSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.GoodsReturn) {
				UCGoodsReturnSelector ctlSelector = new UCGoodsReturnSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.StockTransfer) {
				UCStockTransferSelector ctlSelector = new UCStockTransferSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.StockAdjustment) {
				UCStockAdjustmentSelector ctlSelector = new UCStockAdjustmentSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.StockIssue) {
				UCStockIssueSelector ctlSelector = new UCStockIssueSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.StockReceive) {
				UCStockReceiveSelector ctlSelector = new UCStockReceiveSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.StockWriteOff) {
				UCStockWriteOffSelector ctlSelector = new UCStockWriteOffSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.StockUOMConversion) {
				UCStockUOMConversionSelector ctlSelector = new UCStockUOMConversionSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.UpdateStockCost) {
				UCUpdateStockCostSelector ctlSelector = new UCUpdateStockCostSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.StockAssembly) {
				UCStockAssemblySelector ctlSelector = new UCStockAssemblySelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.StockAssemblyOrder) {
				UCStockAssemblyOrderSelector ctlSelector = new UCStockAssemblyOrderSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.Consignment) {
				UCConsignmentSelector ctlSelector = new UCConsignmentSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
			else if (filter.ControlType == FilterControlType.SupplierConsignment) {
				UCSupplierConsignmentSelector ctlSelector = new UCSupplierConsignmentSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			}
            else if (filter.ControlType == FilterControlType.CashBookEntryAccount) {
                var ctlSelector = new UCCashBookEntrySearchAccountSelector();
                ctlSelector.Location = pt;
                ctlSelector.Initialize(myDBSetting, filter);
                panelCriteria.Controls.Add(ctlSelector);
                this.myControls[ctlIndex] = ctlSelector;
            }
            else if (filter.ControlType == FilterControlType.JournalEntryAccount) {
                var ctlSelector = new UCJournalEntrySearchAccountSelector();
                ctlSelector.Location = pt;
                ctlSelector.Initialize(myDBSetting, filter);
                panelCriteria.Controls.Add(ctlSelector);
                this.myControls[ctlIndex] = ctlSelector;
            }else if (filter.ControlType == FilterControlType.TaxType) {
                var ctlSelector = new UCTaxTypeSelector();
                ctlSelector.Location = pt;
                ctlSelector.Initialize(myDBSetting, filter);
                panelCriteria.Controls.Add(ctlSelector);
                this.myControls[ctlIndex] = ctlSelector;
            } else if (filter.ControlType == FilterControlType.PaymentMethod) {
                var ctlSelector = new UCPaymentMethodSelector();
                ctlSelector.Location = pt;
                ctlSelector.Initialize(myDBSetting, filter);
                panelCriteria.Controls.Add(ctlSelector);
                this.myControls[ctlIndex] = ctlSelector;
            } else if (filter.ControlType == FilterControlType.ARInvoice) {
                var ctlSelector = new UCARInvoiceSelector();
                ctlSelector.Location = pt;
                ctlSelector.Initialize(myDBSetting, filter);
                panelCriteria.Controls.Add(ctlSelector);
                this.myControls[ctlIndex] = ctlSelector;
            } else if (filter.ControlType == FilterControlType.ARDN) {
                var ctlSelector = new UCARDNSelector();
                ctlSelector.Location = pt;
                ctlSelector.Initialize(myDBSetting, filter);
                panelCriteria.Controls.Add(ctlSelector);
                this.myControls[ctlIndex] = ctlSelector;
            } else if (filter.ControlType == FilterControlType.ARCN) {
                var ctlSelector = new UCARCNSelector();
                ctlSelector.Location = pt;
                ctlSelector.Initialize(myDBSetting, filter);
                panelCriteria.Controls.Add(ctlSelector);
                this.myControls[ctlIndex] = ctlSelector;
            } else if (filter.ControlType == FilterControlType.ARPayment) {
                var ctlSelector = new UCARPaymentSelector();
                ctlSelector.Location = pt;
                ctlSelector.Initialize(myDBSetting, filter);
                panelCriteria.Controls.Add(ctlSelector);
                this.myControls[ctlIndex] = ctlSelector;
            } else if (filter.ControlType == FilterControlType.ARRefund) {
                var ctlSelector = new UCARRefundSelector();
                ctlSelector.Location = pt;
                ctlSelector.Initialize(myDBSetting, filter);
                panelCriteria.Controls.Add(ctlSelector);
                this.myControls[ctlIndex] = ctlSelector;
            } else if (filter.ControlType == FilterControlType.ARDeposit) {
                var ctlSelector = new UCARDepositSelector();
                ctlSelector.Location = pt;
                ctlSelector.Initialize(myDBSetting, filter);
                panelCriteria.Controls.Add(ctlSelector);
                this.myControls[ctlIndex] = ctlSelector;
            } else if (filter.ControlType == FilterControlType.ARAPContra) {
				var ctlSelector = new UCARAPContraSelector();
				ctlSelector.Location = pt;
				ctlSelector.Initialize(myDBSetting, filter);
				panelCriteria.Controls.Add(ctlSelector);
				this.myControls[ctlIndex] = ctlSelector;
			} else if (filter.ControlType == FilterControlType.APInvoice) {
                var ctlSelector = new UCAPInvoiceSelector();
                ctlSelector.Location = pt;
                ctlSelector.Initialize(myDBSetting, filter);
                panelCriteria.Controls.Add(ctlSelector);
                this.myControls[ctlIndex] = ctlSelector;
            } else if (filter.ControlType == FilterControlType.APDN) {
                var ctlSelector = new UCAPDNSelector();
                ctlSelector.Location = pt;
                ctlSelector.Initialize(myDBSetting, filter);
                panelCriteria.Controls.Add(ctlSelector);
                this.myControls[ctlIndex] = ctlSelector;
            } else if (filter.ControlType == FilterControlType.APCN) {
                var ctlSelector = new UCAPCNSelector();
                ctlSelector.Location = pt;
                ctlSelector.Initialize(myDBSetting, filter);
                panelCriteria.Controls.Add(ctlSelector);
                this.myControls[ctlIndex] = ctlSelector;
            } else if (filter.ControlType == FilterControlType.APPayment) {
                var ctlSelector = new UCAPPaymentSelector();
                ctlSelector.Location = pt;
                ctlSelector.Initialize(myDBSetting, filter);
                panelCriteria.Controls.Add(ctlSelector);
                this.myControls[ctlIndex] = ctlSelector;
            } else if (filter.ControlType == FilterControlType.APRefund) {
                var ctlSelector = new UCAPRefundSelector();
                ctlSelector.Location = pt;
                ctlSelector.Initialize(myDBSetting, filter);
                panelCriteria.Controls.Add(ctlSelector);
                this.myControls[ctlIndex] = ctlSelector;
            } else if (filter.ControlType == FilterControlType.APDeposit) {
                var ctlSelector = new UCAPDepositSelector();
                ctlSelector.Location = pt;
                ctlSelector.Initialize(myDBSetting, filter);
                panelCriteria.Controls.Add(ctlSelector);
                this.myControls[ctlIndex] = ctlSelector;
			} else if (filter.ControlType == FilterControlType.PriceCategory) {
                var ctlSelector = new UCPriceCategorySelector();
				ctlSelector.Location = pt;
                ctlSelector.Initialize(myDBSetting, filter);
                panelCriteria.Controls.Add(ctlSelector);
                this.myControls[ctlIndex] = ctlSelector;
			}else if(filter.ControlType == FilterControlType.ShippingMethod) {
                var ctlSelector = new UCShippingMethodSelector();
                ctlSelector.Location = pt;
                ctlSelector.Initialize(myDBSetting, filter);
                panelCriteria.Controls.Add(ctlSelector);
                this.myControls[ctlIndex] = ctlSelector;
            }else if (filter.ControlType == FilterControlType.Member) {
                UCMemberSelector ctlSelector = new UCMemberSelector();
                ctlSelector.Location = pt;
                ctlSelector.Initialize(myDBSetting, filter);
                panelCriteria.Controls.Add(ctlSelector);
                this.myControls[ctlIndex] = ctlSelector;
            }else if (filter.ControlType == FilterControlType.BonusPointAdjustment) {
                UCBonusPointAdjustmentSelector ctlSelector = new UCBonusPointAdjustmentSelector();
                ctlSelector.Location = pt;
                ctlSelector.Initialize(myDBSetting, filter);
                panelCriteria.Controls.Add(ctlSelector);
                this.myControls[ctlIndex] = ctlSelector;
            }
		}

		/// <summary>
		/// Text, memo, number and boolean searches each get one fixed editor type. The four
		/// builders differ only in that class, and take the same point and slot index that
		/// CreateFilterControl does.
		/// </summary>
		void CreateTextSearchControl(TextSearch search, Point pt, int ctlIndex) {
			UCTextSearchEditor editor = new UCTextSearchEditor();
			editor.Location = pt;
			editor.Initialize(myDBSetting, search);
			panelCriteria.Controls.Add(editor);
			this.myControls[ctlIndex] = editor;
		}

		/// <summary>
		/// Memo counterpart of CreateTextSearchControl. The editor is initialised before it is
		/// added to panelCriteria, as with the filter selectors.
		/// </summary>
		void CreateMemoSearchControl(MemoSearch search, Point pt, int ctlIndex) {
			UCMemoSearchEditor editor = new UCMemoSearchEditor();
			editor.Location = pt;
			editor.Initialize(myDBSetting, search);
			panelCriteria.Controls.Add(editor);
			this.myControls[ctlIndex] = editor;
		}

		/// <summary>
		/// The number editor created here is later reset by sbtnClear_Click and refreshed by
		/// ReloadCriteraControls through ResetSearch.
		/// </summary>
		void CreateNumberSearchControl(NumberSearch search, Point pt, int ctlIndex) {
			UCNumberSearchEditor editor = new UCNumberSearchEditor();
			editor.Location = pt;
			editor.Initialize(myDBSetting, search);
			panelCriteria.Controls.Add(editor);
			this.myControls[ctlIndex] = editor;
		}

		/// <summary>
		/// The boolean editor created here is the last type tested in the sbtnClear_Click chain.
		/// </summary>
		void CreateBooleanSearchControl(BooleanSearch search, Point pt, int ctlIndex) {
			UCBooleanSearchEditor editor = new UCBooleanSearchEditor();
			editor.Location = pt;
			editor.Initialize(myDBSetting, search);
			panelCriteria.Controls.Add(editor);
			this.myControls[ctlIndex] = editor;
		}

		/// <summary>
		/// Walks panelCriteria's direct children rather than myControls, so it also visits captions
		/// and decorator bands, which match no test and are skipped. Each editor type has its own
		/// Reset call. IFilterControl is tested first, so custom controls are reset through the
		/// interface.
		/// </summary>
		private void sbtnClear_Click(object sender, System.EventArgs e) {
			foreach (Control ctl in this.panelCriteria.Controls) {
				if (ctl is IFilterControl) {
					((IFilterControl)ctl).Reset();
				}else if (ctl is UCSalesAgentSelector) {
					((UCSalesAgentSelector)ctl).Reset();
				}else if (ctl is UCPurchaseAgentSelector) {
					((UCPurchaseAgentSelector)ctl).Reset();
				}else if (ctl is UCDebtorTypeSelector) {
					((UCDebtorTypeSelector)ctl).Reset();
				}else if (ctl is UCCreditorTypeSelector) {
					((UCCreditorTypeSelector)ctl).Reset();
				}else if (ctl is UCAreaSelector) {
					((UCAreaSelector)ctl).Reset();
				}else if (ctl is UCCreditorSelector) {
					((UCCreditorSelector)ctl).Reset();
				}else if (ctl is UCCurrencySelector) {
					((UCCurrencySelector)ctl).Reset();
				}else if (ctl is UCDateSelector) {
					((UCDateSelector)ctl).Reset();
				}else if (ctl is UCTimeSelector) {
					((UCTimeSelector)ctl).Reset();
				}else if (ctl is UCDateTimeSelector) {
					((UCDateTimeSelector)ctl).Reset();
				}else if (ctl is UCDebtorSelector) {
					((UCDebtorSelector)ctl).Reset();
				}else if (ctl is UCAllDepartmentsSelector) {
					((UCAllDepartmentsSelector)ctl).Reset();
				}else if (ctl is UCDisplayTermSelector) {
					((UCDisplayTermSelector)ctl).Reset();
				}else if (ctl is UCItemGroupSelector) {
					((UCItemGroupSelector)ctl).Reset();
				}else if (ctl is UCItemSelector) {
					((UCItemSelector)ctl).Reset();
				}else if (ctl is UCLocationSelector) {
					// With filtering by location on, the disabled location selector keeps its
					// pinned main-location range instead of being reset.
					if (!this.myFilterByLocation) {
						((UCLocationSelector)ctl).Reset();
					}
				}else if (ctl is UCNumberSearchEditor) {
					((UCNumberSearchEditor)ctl).Reset();
				} else if (ctl is UCAllProjectsSelector) {
					((UCAllProjectsSelector)ctl).Reset();
				} else if (ctl is UCCashBookSelector) {
					((UCCashBookSelector)ctl).Reset();
                } else if (ctl is UCJournalEntrySelector) {
					((UCJournalEntrySelector)ctl).Reset();
                } else if (ctl is UCQuotationSelector) {
					((UCQuotationSelector)ctl).Reset();
                } else if (ctl is UCSalesOrderSelector) {
					((UCSalesOrderSelector)ctl).Reset();
                } else if (ctl is UCDeliveryOrderSelector) {
					((UCDeliveryOrderSelector)ctl).Reset();
                } else if (ctl is UCInvoiceSelector) {
					((UCInvoiceSelector)ctl).Reset();
                } else if (ctl is UCCashSaleSelector) {
					((UCCashSaleSelector)ctl).Reset();
                } else if (ctl is UCDebitNoteSelector) {
					((UCDebitNoteSelector)ctl).Reset();
                } else if (ctl is UCCreditNoteSelector) {
					((UCCreditNoteSelector)ctl).Reset();
                } else if (ctl is UCCancelSOSelector) {
					((UCCancelSOSelector)ctl).Reset();
                } else if (ctl is UCDeliveryReturnSelector) {
					((UCDeliveryReturnSelector)ctl).Reset();
                } else if (ctl is UCRequestQuotationSelector) {
					((UCRequestQuotationSelector)ctl).Reset();
                } else if (ctl is UCPurchaseOrderSelector) {
					((UCPurchaseOrderSelector)ctl).Reset();
                } else if (ctl is UCGoodsReceiveSelector) {
					((UCGoodsReceiveSelector)ctl).Reset();
                } else if (ctl is UCPurchaseInvoiceSelector) {
					((UCPurchaseInvoiceSelector)ctl).Reset();
                } else if (ctl is UCCashPurchaseSelector) {
					((UCCashPurchaseSelector)ctl).Reset();
                } else if (ctl is UCPurchaseReturnSelector) {
					((UCPurchaseReturnSelector)ctl).Reset();
                } else if (ctl is UCCancelPOSelector) {
					((UCCancelPOSelector)ctl).Reset();
                } else if (ctl is UCGoodsReturnSelector) {
					((UCGoodsReturnSelector)ctl).Reset();
                } else if (ctl is UCStockTransferSelector) {
					((UCStockTransferSelector)ctl).Reset();
                } else if (ctl is UCStockAdjustmentSelector) {
					((UCStockAdjustmentSelector)ctl).Reset();
                } else if (ctl is UCStockIssueSelector) {
					((UCStockIssueSelector)ctl).Reset();
                } else if (ctl is UCStockReceiveSelector) {
					((UCStockReceiveSelector)ctl).Reset();
                } else if (ctl is UCStockWriteOffSelector) {
					((UCStockWriteOffSelector)ctl).Reset();
                } else if (ctl is UCStockUOMConversionSelector) {
					((UCStockUOMConversionSelector)ctl).Reset();
                } else if (ctl is UCUpdateStockCostSelector) {
					((UCUpdateStockCostSelector)ctl).Reset();
                } else if (ctl is UCStockAssemblySelector) {
					((UCStockAssemblySelector)ctl).Reset();
                } else if (ctl is UCStockAssemblyOrderSelector) {
					((UCStockAssemblyOrderSelector)ctl).Reset();
				}else if (ctl is UCTextSearchEditor) {
					((UCTextSearchEditor)ctl).Reset();
				}else if (ctl is UCMemoSearchEditor) {
					((UCMemoSearchEditor)ctl).Reset();
				}else if (ctl is UCUserSelector) {
					((UCUserSelector)ctl).Reset();
				}else if (ctl is UCConsignmentSelector) {
					((UCConsignmentSelector)ctl).Reset();
				}else if (ctl is UCSupplierConsignmentSelector) {
					((UCSupplierConsignmentSelector)ctl).Reset();
                } else if (ctl is UCCashBookEntrySearchAccountSelector) {
                    ((UCCashBookEntrySearchAccountSelector)ctl).Reset();
                } else if (ctl is UCJournalEntrySearchAccountSelector) {
                    ((UCJournalEntrySearchAccountSelector)ctl).Reset();
                } else if (ctl is UCTaxTypeSelector) {
                    ((UCTaxTypeSelector)ctl).Reset();
                } else if (ctl is UCPaymentMethodSelector) {
                    ((UCPaymentMethodSelector)ctl).Reset();
                } else if (ctl is UCARInvoiceSelector) {
                    ((UCARInvoiceSelector)ctl).Reset();
                } else if (ctl is UCARDNSelector) {
                    ((UCARDNSelector)ctl).Reset();
                } else if (ctl is UCARCNSelector) {
                    ((UCARCNSelector)ctl).Reset();
                } else if (ctl is UCARPaymentSelector) {
                    ((UCARPaymentSelector)ctl).Reset();
                } else if (ctl is UCARRefundSelector) {
                    ((UCARRefundSelector)ctl).Reset();
                } else if (ctl is UCARDepositSelector) {
                    ((UCARDepositSelector)ctl).Reset();
                } else if (ctl is UCARAPContraSelector) {
                    ((UCARAPContraSelector)ctl).Reset();
                } else if (ctl is UCAPInvoiceSelector) {
                    ((UCAPInvoiceSelector)ctl).Reset();
                } else if (ctl is UCAPDNSelector) {
                    ((UCAPDNSelector)ctl).Reset();
                } else if (ctl is UCAPCNSelector) {
                    ((UCAPCNSelector)ctl).Reset();
                } else if (ctl is UCAPPaymentSelector) {
                    ((UCAPPaymentSelector)ctl).Reset();
                } else if (ctl is UCAPRefundSelector) {
                    ((UCAPRefundSelector)ctl).Reset();
                } else if (ctl is UCAPDepositSelector) {
                    ((UCAPDepositSelector)ctl).Reset();
                } else if (ctl is UCPriceCategorySelector) {
                    ((UCPriceCategorySelector)ctl).Reset();
				} else if (ctl is UCShippingMethodSelector) {
					((UCShippingMethodSelector)ctl).Reset();
				} else if (ctl is UCBooleanSearchEditor) {
					((UCBooleanSearchEditor)ctl).Reset();
				}
			}
		}

		/// <summary>
		/// Copies the two global options from the criteria into the controls when the form loads.
		/// Setting Checked or SelectedIndex can fire the change handlers, which only write the same
		/// values back into myCriteria.
		/// </summary>
		private void FormAdvancedSearch_Load(object sender, System.EventArgs e) {
			// The check box state comes straight from the shared criteria, so a reopened dialog
			// shows the last choice made on that object.
			this.chkKeepResult.Checked = this.myCriteria.KeepSearchResult;
			// MatchAll true selects index 1 and false selects index 0, the reverse of the mapping
			// in cbMatchingMethod_SelectedIndexChanged.
			if (this.myCriteria.MatchAll) {
				this.cbMatchingMethod.SelectedIndex = 1;
			}
			else {
				this.cbMatchingMethod.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Writes through at once, so the caller's criteria change as soon as the box is toggled,
		/// whether or not Search is pressed afterwards.
		/// </summary>
		private void chkKeepResult_CheckedChanged(object sender, System.EventArgs e) {
			this.myCriteria.KeepSearchResult = chkKeepResult.Checked;
		}

		/// <summary>
		/// Only index 1 sets MatchAll. Index 0, and -1 when nothing is selected, both clear it.
		/// </summary>
		private void cbMatchingMethod_SelectedIndexChanged(object sender, System.EventArgs e) {
			this.myCriteria.MatchAll = cbMatchingMethod.SelectedIndex == 1;
		}

		/// <summary>
		/// Saves the current state of myCriteria to the chosen file. Cancelling the file dialog
		/// writes nothing.
		/// </summary>
		private void sbtnSaveSearch_Click(object sender, System.EventArgs e) {
			if (this.saveFileDialog.ShowDialog(this) == DialogResult.OK) {
				PersistenceUtil.SaveSetting(myCriteria, saveFileDialog.FileName);
			}
		}

		/// <summary>
		/// Replaces the content of myCriteria from a saved file, then refreshes the existing
		/// editors instead of rebuilding the rows.
		/// </summary>
		private void sbtnLoadSearch_Click(object sender, System.EventArgs e) {
			if (this.openFileDialog.ShowDialog(this) == DialogResult.OK) {
				// LoadSetting returns an object. The direct cast throws InvalidCastException if
				// the file yields a non-null object of another type, while a null result falls
				// through to the invalid-file message.
				SearchCriteria criteria = (SearchCriteria)PersistenceUtil.LoadSetting(openFileDialog.FileName);
				if (criteria != null) {
					// Assign reports whether the loaded criteria could be copied into myCriteria.
					// The editors are refreshed only on success. Otherwise the user sees the
					// incorrect-file message and the controls are left as they were.
					if (myCriteria.Assign(criteria)) {
						ReloadCriteraControls();
					}
					else {
						AppMessage.ShowMessage(this, Localizer.GetString(AdvancedSearchStringId.ShowMessage_IncorrectSettingFile));
					}
				}
				else {
					// Reached when LoadSetting returns null for the chosen file.
					AppMessage.ShowMessage(this, Localizer.GetString(AdvancedSearchStringId.ShowMessage_InvalidSettingFile));
				}
			}
		}

		/// <summary>
		/// Closes with sbtnClose's DialogResult of Cancel. Nothing here restores myCriteria, so
		/// changes already written by the handlers remain.
		/// </summary>
		private void sbtnClose_Click(object sender, System.EventArgs e) {
			this.Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// The generated editors, captions and bands are child controls of panelCriteria, so
			// they are disposed through the control tree in base.Dispose, not through components.
			if (disposing && components != null) {
				components.Dispose();
			}
			// Always called, whether or not disposing is true, so the base form releases its own
			// resources in both cases.
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvancedSearch));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnLoadSearch = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSaveSearch = new DevExpress.XtraEditors.SimpleButton();
            this.cbMatchingMethod = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.chkKeepResult = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClear = new DevExpress.XtraEditors.SimpleButton();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.panelCriteria = new DevExpress.XtraEditors.XtraScrollableControl();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbMatchingMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKeepResult.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.panel1.Controls.Add(this.sbtnClose);
            this.panel1.Controls.Add(this.sbtnLoadSearch);
            this.panel1.Controls.Add(this.sbtnSaveSearch);
            this.panel1.Controls.Add(this.cbMatchingMethod);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.chkKeepResult);
            this.panel1.Controls.Add(this.sbtnSearch);
            this.panel1.Controls.Add(this.sbtnClear);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // sbtnClose
            // 
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // sbtnLoadSearch
            // 
            resources.ApplyResources(this.sbtnLoadSearch, "sbtnLoadSearch");
            this.sbtnLoadSearch.Name = "sbtnLoadSearch";
            this.sbtnLoadSearch.Click += new System.EventHandler(this.sbtnLoadSearch_Click);
            // 
            // sbtnSaveSearch
            // 
            resources.ApplyResources(this.sbtnSaveSearch, "sbtnSaveSearch");
            this.sbtnSaveSearch.Name = "sbtnSaveSearch";
            this.sbtnSaveSearch.Click += new System.EventHandler(this.sbtnSaveSearch_Click);
            // 
            // cbMatchingMethod
            // 
            resources.ApplyResources(this.cbMatchingMethod, "cbMatchingMethod");
            this.cbMatchingMethod.Name = "cbMatchingMethod";
            this.cbMatchingMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbMatchingMethod.Properties.Buttons"))))});
            this.cbMatchingMethod.Properties.Items.AddRange(new object[] {
            resources.GetString("cbMatchingMethod.Properties.Items"),
            resources.GetString("cbMatchingMethod.Properties.Items1")});
            this.cbMatchingMethod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbMatchingMethod.SelectedIndexChanged += new System.EventHandler(this.cbMatchingMethod_SelectedIndexChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // chkKeepResult
            // 
            resources.ApplyResources(this.chkKeepResult, "chkKeepResult");
            this.chkKeepResult.Name = "chkKeepResult";
            this.chkKeepResult.Properties.Caption = resources.GetString("chkKeepResult.Properties.Caption");
            this.chkKeepResult.CheckedChanged += new System.EventHandler(this.chkKeepResult_CheckedChanged);
            // 
            // sbtnSearch
            // 
            this.sbtnSearch.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnSearch, "sbtnSearch");
            this.sbtnSearch.Name = "sbtnSearch";
            // 
            // sbtnClear
            // 
            resources.ApplyResources(this.sbtnClear, "sbtnClear");
            this.sbtnClear.Name = "sbtnClear";
            this.sbtnClear.Click += new System.EventHandler(this.sbtnClear_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "ASS";
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "ASS";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // panelCriteria
            // 
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.Name = "panelCriteria";
            // 
            // FormAdvancedSearch
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.Name = "FormAdvancedSearch";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormAdvancedSearch_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbMatchingMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKeepResult.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
