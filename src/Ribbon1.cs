/*
 * Runs the add-in's proofreading ribbon in PowerPoint. On load it relabels or hides each group and
 * control according to UISetting.ini. Most click handlers first check the token and fall back to
 * the login form if it is not valid. Proofreading starts in CorrectPassage or button4_Click: they
 * fill allsentences from slide text, reset the shared lists in SelriVikCorrectMethod and create
 * worker threads that run SelriVikCorrectPassageByHttp. Workers claim sentences by index under
 * lockobject, post each one, store replies in selrivikcorrectresults and report through
 * UpdateProgress; the last worker closes the modal progress form. Marks are shapes tagged
 * "selrivikcorrect", which other handlers clear, delete or step through.
 */
using System; 
using System.Collections.Generic; 
using System.Linq;
using System.Windows.Forms; 
using System.IO; 
using System.IO.Pipes; 
using Microsoft.Office.Tools.Ribbon; 
using static PriviNia.Result; 
using System.Threading; 
using System.Xml; 
using System.Net; 
using System.Xml.Serialization; 
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using PriviNia.update; 
using System.Web.Script.Serialization;
using System.Net.NetworkInformation;
using System.Web;
using Microsoft.Office.Core;
using Office = Microsoft.Office.Core;
using System.Diagnostics;

namespace PriviNia 
{ 
    public partial class Ribbon1 
    { 
        /// <summary>
        /// Sentences waiting to be proofread, filled before the workers are created. Workers only
        /// read from it, by the index they claim under lockobject.
        /// </summary>
        List<PriviNia.Result.PPTSentence> allsentences;
        /// <summary>
        /// Guards correct_num, thread_num and the shared result list for every worker thread.
        /// </summary>
        Object lockobject;
        /// <summary>
        /// Index of the next sentence to hand out. Each worker claims the current value and
        /// increments it inside the lock, so each sentence is sent once.
        /// </summary>
        int correct_num;
        /// <summary>
        /// Number of workers still running. Each worker decrements it when its loop ends, and the
        /// one that brings it to zero closes the progress form.
        /// </summary>
        int thread_num;
        /// <summary>
        /// Progress form shared by the workers. It is set back to null when closed, so the next run
        /// builds a fresh one.
        /// </summary>
        ProgressForm progressfrm;
        /// <summary>
        /// Set when a run starts. UpdateProgress uses it for the elapsed and remaining times, and
        /// the run's total time is measured from it.
        /// </summary>
        DateTime start_time;
        /// <summary>
        /// The "checklevel" value from UISetting.ini, sent as strict_degree in "proofread"
        /// requests.
        /// </summary>
        string accuracy;
        /// <summary>
        /// Internal so code outside this class can set it; button3_Click reads start_page and
        /// end_page after the page dialog returns OK.
        /// </summary>
        internal int start_page;
        internal int end_page;

        void Ribbon1_Load(object sender, RibbonUIEventArgs e) 
        { 
			// Created here, not at declaration, so the list and the lock exist before any button
			// can start a run.
			allsentences = new List<PriviNia.Result.PPTSentence>();
			lockobject = new Object();
			// Raises the per-host connection limit so the parallel worker requests are not queued
			// behind a few open connections.
			ServicePointManager.DefaultConnectionLimit = 512;//默认的是2
            // Walks the ribbon through Globals.Ribbons.Ribbon1. A group with no label in
            // UISetting.ini is hidden, and the same rule applies to each control inside it.
            foreach (RibbonGroup rg in Globals.Ribbons.Ribbon1.tab1.Groups) 
            { 
                string btxt = SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", rg.Name); 
                // Groups are compared without Trim, so a whitespace-only value still counts as a
                // label. Items below are trimmed, so a blank value hides them.
                if (btxt != "") 
                { 
                    rg.Label = btxt; 
                } 
                else 
                { 
                    rg.Visible = false; 
                } 

                for (int i = 0; i < rg.Items.Count; i++) 
                { 
                    // The control type is picked from its designer name: "button", "menu",
                    // "split", "check". Anything else, such as the separators, is left unchanged.
                    if (rg.Items[i].Name.Contains("button")) 
                    { 
                        RibbonButton rb = (RibbonButton)rg.Items[i]; 
                        string itemtxt = SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", rb.Name); 
                        if (itemtxt.Trim() != "") 
                        { 
                            // Keeps the designer's trailing "\n" on the new label so the control
                            // keeps its line break. Example: "通篇校对\n" with ini text "全文" becomes
                            // "全文\n".
                            if (rb.Label.Contains("\n")) 
                            { 
                                rb.Label = itemtxt +"\n"; 
                            } 
                            else 
                            { 
                                rb.Label = itemtxt; 
                            } 
                        } 
                        else 
                        { 
                            rb.Visible = false; 
                        } 
                    } 
                    else if (rg.Items[i].Name.Contains("menu")) 
                    { 
                        RibbonMenu rb = (RibbonMenu)rg.Items[i];
                        string itemtxt = SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", rb.Name); 
                        if (itemtxt.Trim() != "") 
                        { 
                            if (rb.Label.Contains("\n")) 
                            { 
                                rb.Label = itemtxt + "\n"; 
                            } 
                            else 
                            { 
                                rb.Label = itemtxt; 
                            } 
                        } 
                        else 
                        { 
                            rb.Visible = false; 
                        } 

                        // A menu's own buttons are relabeled or hidden by the same rule. Only
                        // children whose names contain "button" are handled.
                        for (int j = 0; j < rb.Items.Count; j++) 
                        { 
                            if (rb.Items[j].Name.Contains("button")) 
                            { 
                                RibbonButton rbn = (RibbonButton)rb.Items[j]; 
                                string itemtxtn = SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", rbn.Name); 
                                if (itemtxtn.Trim() != "") 
                                { 
                                    if (rbn.Label.Contains("\n")) 
                                    { 
                                        rbn.Label = itemtxtn + "\n"; 
                                    } 
                                    else 
                                    { 
                                        rbn.Label = itemtxtn; 
                                    } 
                                } 
                                else 
                                { 
                                    rbn.Visible = false; 
                                } 
                            } 
                        } 
                    } 
                    else if (rg.Items[i].Name.Contains("split")) 
                    { 
                        RibbonSplitButton rb = (RibbonSplitButton)rg.Items[i]; 
                        string itemtxt = SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", rb.Name); 
                        if (itemtxt.Trim() != "") 
                        { 
                            if (rb.Label.Contains("\n")) 
                            { 
                                rb.Label = itemtxt + "\n"; 
                            } 
                            else 
                            { 
                                rb.Label = itemtxt; 
                            } 
                        } 
                        else 
                        { 
                            rb.Visible = false; 
                        } 

                        // Buttons inside the split button follow the same rule. Hiding the split
                        // button does not hide its children here; each child needs its own empty
                        // value.
                        for (int j = 0; j < rb.Items.Count; j++) 
                        { 
                            if (rb.Items[j].Name.Contains("button")) 
                            { 
                                RibbonButton rbn = (RibbonButton)rb.Items[j]; 
                                string itemtxtn = SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", rbn.Name); 
                                if (itemtxtn.Trim() != "") 
                                { 
                                    if (rbn.Label.Contains("\n")) 
                                    { 
                                        rbn.Label = itemtxtn + "\n"; 
                                    } 
                                    else 
                                    { 
                                        rbn.Label = itemtxtn; 
                                    } 
                                } 
                                else 
                                { 
                                    rbn.Visible = false; 
                                } 
                            } 
                        } 
                    } 
                    else if (rg.Items[i].Name.Contains("check")) 
                    { 
                        RibbonCheckBox rbn = (RibbonCheckBox)rg.Items[i]; 
                        string itemtxtn = SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", rbn.Name); 
                        if (itemtxtn.Trim() != "") 
                        { 
                            if (rbn.Label.Contains("\n")) 
                            { 
                                rbn.Label = itemtxtn + "\n"; 
                            } 
                            else 
                            { 
                                rbn.Label = itemtxtn; 
                            } 
                        } 
                        else 
                        { 
                            rbn.Visible = false; 
                        } 
                    } 
                } 
            } 
        } 

        private void button2_Click(object sender, RibbonControlEventArgs e) 
        { 
           
            // Needs an open presentation with at least one slide, then proofreads every slide, 1
            // through Slides.Count.
            if (Globals.ThisAddIn.Application.Presentations.Count < 1) 
            { 
                return; 
            } 

            if (Globals.ThisAddIn.Application.ActivePresentation.Slides.Count < 1) 
            { 
                return; 
            } 
			 this.CorrectPassage(1, Globals.ThisAddIn.Application.ActivePresentation.Slides.Count); 
        }
		private void SelriVikCorrectPassageByHttp() 
        {
			 int correct_n = 0;
			 PPTCorrectResult pptresult;
			 pptresult = new PPTCorrectResult();
			 string postdata = "";
			 
			 // Worker loop. Each pass claims one sentence index under the lock, sends the request
			 // outside the lock so workers overlap, then records the reply.
			 while (true)
			 {
				lock(lockobject)
				{
					// Stops when every sentence has been claimed or a cancel has set thread_exit.
					if(correct_num >= allsentences.Count || SelriVikCorrectMethod.thread_exit)
					{
						break;
					}
					// correct_type "1" builds a "correct" request with the domain wrapped as a
					// list and fixed error_types. Any other type builds a "proofread" request that
					// sends accuracy as strict_degree.
					if (Globals.ThisAddIn.correct_type == "1")
					{
						postdata = "correct&userid=" + HttpUtility.UrlEncode(SelriVikCorrectMethod.username) + "&text=" + HttpUtility.UrlEncode(allsentences[correct_num].text) + "&domains=" + HttpUtility.UrlEncode("['" + SelriVikCorrectMethod.domain + "']") + "&strict_degree=h&error_types=" + HttpUtility.UrlEncode("[7001|7002]") + "&ukey=" + HttpUtility.UrlEncode(SelriVikCorrectMethod.pwd) + "&token=" + Globals.ThisAddIn.token;
					}
					else
					{
						postdata = "proofread&userid=" + HttpUtility.UrlEncode(SelriVikCorrectMethod.username) + "&text=" + HttpUtility.UrlEncode(allsentences[correct_num].text) + "&domains=" + HttpUtility.UrlEncode(SelriVikCorrectMethod.domain) + "&strict_degree=" + accuracy + "&token="+HttpUtility.UrlEncode(Globals.ThisAddIn.token);
					}
					// correct_n keeps this worker's claimed position plus one. After the lock is
					// released it still indexes its own sentence (correct_n - 1), even while
					// others move correct_num on.
					correct_num = correct_num + 1;
					correct_n = correct_num;
				}
				string content;
				// send_type 1 posts to correct_url and adds the token again; otherwise the request
				// goes to the default target of GetCorrectResult.
				if (Globals.ThisAddIn.send_type == 1)
					 content = SelriVikCorrectMethod.GetCorrectResult(Globals.ThisAddIn.correct_url, postdata + "&token=" + Globals.ThisAddIn.token, true);
				 else
					 content = SelriVikCorrectMethod.GetCorrectResult(postdata);
				// Checked again after the call, which can take up to the configured timeout, so a
				// cancel during the request skips recording its reply.
				if(SelriVikCorrectMethod.thread_exit)
				{
					break;
				}
				// An empty reply, "[]" or a "server error" reply still advances the progress bar,
				// so the bar reaches its end even when some sentences fail.
				if(content == null || content.Trim() == "" || content == "[]" || content.Contains("server error"))
				{
					 UpdateProgress(false);
					continue;
				}
				// The reply is stored with the source TextRange, sentence text and offset, so
				// marks can later be placed at the right spot in the frame.
				pptresult.sentence = allsentences[correct_n - 1].sentence;
				pptresult.text = allsentences[correct_n - 1].text;
				pptresult.error_string = content;
				pptresult.offset = allsentences[correct_n - 1].offset;
				lock(lockobject)
				{
					// Adding to the shared result list is locked because all workers append to it.
					SelriVikCorrectMethod.selrivikcorrectresults.Add(pptresult);
				}
 				UpdateProgress(false);
			 }
			 // The last worker to leave, with thread_num at zero, closes the progress form. The
			 // check and the decrement share one lock so exactly one worker sees zero.
			 lock(lockobject)
			 {
			 thread_num--;
			 if(thread_num == 0)
				UpdateProgress(true);
			 }
			
        }
		
		/// <summary>
		/// isfinished == false means one more sentence is done; true means close the form. Workers call
		/// this from background threads, so each branch marshals onto the form's thread through
		/// Invoke when needed.
		/// </summary>
		void UpdateProgress(bool isfinished)
		{
			if(isfinished == false)
			{
				// Workers run off the UI thread, so the update is sent through label1.Invoke. The
				// string argument only satisfies the Action<string> signature and is not used.
				if (progressfrm.label1.InvokeRequired)
				{
					Action<string> actionDelegate = delegate(string pect)
					{
						TimeSpan ts;
						ts = DateTime.Now - start_time;
						string t1="已用:" + ts.TotalSeconds.ToString("f1") + "秒,";
						// The Value is capped at Maximum, so extra calls do not push the bar past
						// its end.
						if(progressfrm.progressBar1.Value < progressfrm.progressBar1.Maximum)
                        {
							progressfrm.progressBar1.Value = progressfrm.progressBar1.Value + 1;
                        }
						
						// Remaining time is the average time per finished step times the steps
						// left. Example: 10 s elapsed, Value 4 of Maximum 20, gives 10 / 4 × 16 =
						// 40.0 s.
						double dt = ts.TotalSeconds / progressfrm.progressBar1.Value * (progressfrm.progressBar1.Maximum - progressfrm.progressBar1.Value);
						string t2 = "剩余:" + dt.ToString("f1") + "秒";
						progressfrm.label1.Text = t1 + t2;
					};
					progressfrm.label1.Invoke(actionDelegate, new object[] { "" });
				}
				else
				{
					TimeSpan ts;
					ts = DateTime.Now - start_time;
					string t1 = "已用:" + ts.TotalSeconds.ToString("f1") + "秒,";

					if(progressfrm.progressBar1.Value < progressfrm.progressBar1.Maximum)
                    {
                        progressfrm.progressBar1.Value =  progressfrm.progressBar1.Value + 1;
                    }
					
					double dt = ts.TotalSeconds / progressfrm.progressBar1.Value * (progressfrm.progressBar1.Maximum - progressfrm.progressBar1.Value);
					string t2 = "剩余:" + dt.ToString("f1") + "秒";
					progressfrm.label1.Text = t1 + t2;

				}
			}
			else
			{
				// Closing also clears progressfrm on the form's own thread, so the next run
				// creates a new form instead of reusing a closed one.
				if (progressfrm.label1.InvokeRequired)
				{
					Action<string> actionDelegate = delegate(string pect)
					{
						progressfrm.Close();
						progressfrm = null;
					};
					progressfrm.label1.Invoke(actionDelegate, new object[] { "" });
				}
				else
				{
					progressfrm.Close();
					progressfrm = null;
				}
			}
		}

		/// <summary>
		/// Rebuilds allsentences from slides start_slide to end_slide, 1-based and inclusive. It
		/// also resets each slide's error_num and recorrect tags to "0" and deletes old marks on
		/// those slides.
		/// </summary>
		public void GetAllSentences(int start_slide, int end_slide)
		{
			allsentences.Clear();
			// Old mark shapes are collected here and deleted after the loops, so the Shapes
			// collection being walked is never changed during the walk.
			List<Microsoft.Office.Interop.PowerPoint.Shape> delshape=new List<Microsoft.Office.Interop.PowerPoint.Shape>();
			PriviNia.Result.PPTSentence ppts;
			ppts = new PriviNia.Result.PPTSentence();
			for (int i = start_slide; i <= end_slide; i++)
			{
				Microsoft.Office.Interop.PowerPoint.Slide slide = Globals.ThisAddIn.Application.ActivePresentation.Slides[i];
				slide.Tags.Add("error_num", "0");
				slide.Tags.Add("recorrect", "0");
				foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
				{
					//遍历组中的所有Shape
					if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
					{
						// For a group, each text-bearing item is split into sentences. Group items
						// are not checked for the mark tag.
						foreach (Microsoft.Office.Interop.PowerPoint.Shape spi in shape.GroupItems)
						{
							if (spi.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
							{
								string[] aline;
								// split_type 1 splits only at paragraph ('\r') and line ('\v')
								// breaks. Any other value also splits at Western and full-width
								// sentence punctuation.
								if (Globals.ThisAddIn.split_type == 1)
									aline = spi.TextEffect.Text.Split('\r','\v');
								else
									aline = spi.TextEffect.Text.Split('.', ';', '?', '!', '。', '；', '？', '！', '\r','\v');
								int ofs = 0;
								foreach (string myLine in aline)
								{
									if (myLine.Trim() != "")
									{
										// The whole frame's TextRange is stored with each piece,
										// and offset is where the piece starts inside that frame.
										ppts.sentence = spi.TextFrame.TextRange;
										ppts.text = myLine;
										ppts.offset = ofs;
										allsentences.Add(ppts);
									}
									// offset is where the piece starts in the frame text. The
									// +1 steps over the one delimiter the split removed, blank
									// pieces included. Example: "Hi.Yo" gives "Hi" at 0 and "Yo" at 3.
									ofs += myLine.Length + 1;
								}
							}
						}
						// A group is fully handled above, so it skips the single-shape path below.
						continue;
					}
					if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
					{
						//保存有错误标识的文章，在程序运行完后删除
						if (shape.Tags["selrivikcorrect"] != "")
						{
							delshape.Add(shape);
						}
						else
						{
							string[] aline;
							if (Globals.ThisAddIn.split_type == 1)
								aline = shape.TextEffect.Text.Split('\r','\v');
							else
								aline = shape.TextEffect.Text.Split('.', ';', '?', '!', '。', '；', '？', '！', '\r','\v');
							int ofs = 0;
							foreach (string myLine in aline)
							{
								if (myLine.Trim() != "")
								{
									ppts.sentence = shape.TextFrame.TextRange;
									ppts.text = myLine;
									ppts.offset = ofs;
									allsentences.Add(ppts);
								}
								//加1是因为分割时减了1
								ofs += myLine.Length + 1;
							}
						}
					}
				}
			}
			//删除以前的标记对象
			foreach (Microsoft.Office.Interop.PowerPoint.Shape obj in delshape)
			{
				obj.Delete();
			}
		}


		//逐页手动校对；
		private void button3_Click(object sender, RibbonControlEventArgs e) 
        { 
           
            if (Globals.ThisAddIn.Application.Presentations.Count < 1) 
            { 
                return; 
            } 

            if (Globals.ThisAddIn.Application.ActivePresentation.Slides.Count < 1) 
            { 
                return; 
            } 
			// The dialog must return OK before the run starts; start_page and end_page are read at
			// that point.
			PageCorrectForm pcf=new PageCorrectForm();
			if(pcf.ShowDialog()==System.Windows.Forms.DialogResult.OK)
			{
				this.CorrectPassage(start_page, end_page); 
			}
        }

		private void splitButton1_Click(object sender, RibbonControlEventArgs e)
		{
			if (Globals.ThisAddIn.Application.Presentations.Count < 1)
			{
				return;
			}

			if (Globals.ThisAddIn.Application.ActivePresentation.Slides.Count < 1)
			{
				return;
			}
			// Proofreads only the slide in the active view, using its index as both first and last
			// page.
			CorrectPassage(Globals.ThisAddIn.Application.ActiveWindow.View.Slide.SlideIndex, Globals.ThisAddIn.Application.ActiveWindow.View.Slide.SlideIndex);

		}
        /// <summary>
        /// Shared entry point for page-range proofreading. Settings are loaded, the domain is
        /// checked, old marks are cleared, sentences are gathered, the shared state is reset,
        /// workers are created and the progress form is shown modally.
        /// </summary>
        public void CorrectPassage(int start_p, int end_p) 
        { 
			//校验令牌是否有效
			if (SelriVikCorrectMethod.IsTokenVaild() == false)
			{
				//登录
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "username", "");
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "token", "");
				LoginFrm logfrm;
				logfrm = new LoginFrm();
				logfrm.ShowDialog();
				return;
			}

			int txt;
			// Settings are reread on every run, so edits to UISetting.ini take effect without a
			// restart. Unreadable values fall back to a timeout of 20, send type 0 and split type
			// 0.
			if (int.TryParse(SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "timeout"), out txt))
			{
				Globals.ThisAddIn.timeout = txt;
			}
			else
			{
				Globals.ThisAddIn.timeout = 20;
			}
			int tp;
			if (int.TryParse(SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "sendtype"), out tp))
			{
				Globals.ThisAddIn.send_type = tp;
			}
			else
			{
				Globals.ThisAddIn.send_type = 0;
			}
			int spt;
			if (int.TryParse(SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "splittype"), out spt))
			{
				Globals.ThisAddIn.split_type = spt;
			}
			else
			{
				Globals.ThisAddIn.split_type = 0;
			}

            // The endpoint key depends on the mode: correct_type "1" reads "correctpath1" from
            // Setting.ini.
            Globals.ThisAddIn.correct_url = SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "Setting.ini", "SelriVikCorrect", "correctpath" + Globals.ThisAddIn.correct_type);
            if (SelriVikCorrectMethod.domain == "")
                SelriVikCorrectMethod.domain = SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "domain");

            // In mode "1" a domain is required. The user may set one in SciSettingForm; if the
            // domain is still empty or "不限领域", the run is cancelled with a message.
            if (Globals.ThisAddIn.correct_type == "1")
            {
                if (SelriVikCorrectMethod.domain == "" || SelriVikCorrectMethod.domain == "不限领域")
                {
                    DialogResult dr;
                    dr = MessageBox.Show("您还没有设置专业领域，设置专业领域有有助于提高校对水平！" + System.Environment.NewLine + "点击\"是\":进行专业领域设置" + System.Environment.NewLine + "点击\"否\":取消本次校对", SelriVikCorrectMethod.msgboxtitle, MessageBoxButtons.YesNo);
                    if (dr == System.Windows.Forms.DialogResult.Yes)
                    {
                        SciSettingForm ssf;
                        ssf = new SciSettingForm();
                        ssf.ShowDialog();
                    }
                    if (SelriVikCorrectMethod.domain == "" || SelriVikCorrectMethod.domain == "不限领域")
                    {
                        if (Globals.ThisAddIn.correct_type == "1")
                        {
                            MessageBox.Show("您还没有设置学科领域，本次校对将取消！", SelriVikCorrectMethod.msgboxtitle);
                            return;
                        }
                    }
                }
                if (SelriVikCorrectMethod.domain == "")
                    SelriVikCorrectMethod.domain = "不限领域";
            }
			// Removes every mark in the presentation and hides the error table before new
			// sentences are gathered.
			button8_Click(null, null);
			correct_num = 0;
			// Timing starts before sentences are gathered, so the total time shown at the end
			// includes text extraction.
			start_time = DateTime.Now;
            GetAllSentences(start_p,end_p); 
            // No text in the range ends the run quietly, after the old marks are already gone.
            if (allsentences.Count < 1)
            { 
                return; 
            } 

			// These shared lists hold the previous run's results, threads and pending marks, and
			// are emptied before new workers fill them.
			SelriVikCorrectMethod.selrivikcorrectresults.Clear();
			SelriVikCorrectMethod.selrivikthread.Clear();
			SelriVikCorrectMethod.addselrivikmark.Clear();

            // Cleared so workers do not stop at once because of a cancel left over from the last
            // run.
            SelriVikCorrectMethod.thread_exit = false;
            accuracy = SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "checklevel");
            // The thread count comes from the service. A non-numeric reply, including an empty
            // one, falls back to 16 workers.
            string thread_str = SelriVikCorrectMethod.GetCorrectResult("get_thread_number");
            if (int.TryParse(thread_str, out thread_num))
            {
                thread_num =int.Parse(thread_str);
            }
            else
            {
                thread_num = 16;
            }

             // One thread per worker. With 16 workers and 5 sentences, 11 workers find nothing to
             // claim and leave at once, each counting thread_num down.
             Thread[] t1 = new Thread[thread_num];

            // Created with the sentence count when there is no form left from a run.
            if (progressfrm == null)
                progressfrm = new ProgressForm(allsentences.Count);
			
			 for (int i = 0; i < thread_num; i++)
             {
                 // Every thread runs the same worker and is recorded in the shared thread list.
                 t1[i] = new Thread(SelriVikCorrectPassageByHttp);
                 SelriVikCorrectMethod.selrivikthread.Add(t1[i]);
             }

             // ShowDialog blocks this handler until the form closes. UpdateProgress(true) closes
             // it once thread_num reaches zero.
             progressfrm.ShowDialog();
			TimeSpan alltimespan;
            alltimespan = DateTime.Now - start_time;

            AddMarkProgressForm af;
            // Passes the total run time in seconds, to one decimal place, to the form that
            // follows.
            af = new AddMarkProgressForm("共用时:" + alltimespan.TotalSeconds.ToString("f1")+"秒");
            af.ShowDialog();
        }
 
        private void button7_Click(object sender, RibbonControlEventArgs e) 
        { 
           
			// With nothing selected, or only slides selected, there is no shape to delete.
			if (Globals.ThisAddIn.Application.ActiveWindow.Selection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionNone || 
				Globals.ThisAddIn.Application.ActiveWindow.Selection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionSlides
				)
            {
                return;
            }
			// Only a selected auto shape carrying the "selrivikcorrect" tag, meaning a mark, is
			// deleted. The slide's error_num tag then drops by one.
			if ((Globals.ThisAddIn.Application.ActiveWindow.Selection.ShapeRange.Type==MsoShapeType.msoAutoShape)&&((Globals.ThisAddIn.Application.ActiveWindow.Selection.TextRange.Parent.Tags["selrivikcorrect"] != "")) )
             {
                Globals.ThisAddIn.Application.ActiveWindow.Selection.Delete();
                string errorcountstr = Globals.ThisAddIn.Application.ActiveWindow.View.Slide.Tags["error_num"];
				Globals.ThisAddIn.Application.ActiveWindow.View.Slide.Tags.Add("error_num", (int.Parse(errorcountstr) - 1).ToString());

                // The count read before the decrement was "1", so the slide now has no marks: its
                // recorrect tag is reset and the shared recorrect pane is hidden.
                if (errorcountstr == "1")
                {
					Globals.ThisAddIn.Application.ActiveWindow.View.Slide.Tags.Add("recorrect", "0");
					if (SelriVikCorrectMethod.recorrectpane != null)
						SelriVikCorrectMethod.recorrectpane.Visible = false;
                }
            }
			// Refreshes the error table only while it is shown, so it no longer lists the deleted
			// mark.
			if (SelriVikCorrectMethod.errortablepane != null)
				if(SelriVikCorrectMethod.errortablepane.Visible)
					((ErrorTable)SelriVikCorrectMethod.errortablepane.Control).ListAllErrors("");
		}

        /// <summary>
        /// Clears marks across the whole presentation, not only the proofread range. Every slide's
        /// error_num and recorrect tags go back to "0". CorrectPassage calls it with null arguments
        /// before each run.
        /// </summary>
        private void button8_Click(object sender, RibbonControlEventArgs e) 
        { 
            List<Microsoft.Office.Interop.PowerPoint.Shape> delshape = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in Globals.ThisAddIn.Application.ActivePresentation.Slides)
            {
                slide.Tags.Add("error_num", "0");
                slide.Tags.Add("recorrect", "0");
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                {
                    //保存有错误标识的文章，在程序运行完后删除
                    if (shape.Tags["selrivikcorrect"] != "")
                    {
                        delshape.Add(shape);
                    }
                    
                }
            }
            //删除以前的标记对象
            foreach (Microsoft.Office.Interop.PowerPoint.Shape obj in delshape)
            {
                obj.Delete();
            }
			// The error table would otherwise still list the marks that were just removed.
			if (SelriVikCorrectMethod.errortablepane != null)
				SelriVikCorrectMethod.errortablepane.Visible = false;
        }
        
        /// <summary>
        /// Proofreads only the current text selection. It always splits at punctuation as well as
        /// line breaks, whatever split_type is, and unlike CorrectPassage it skips the token check
        /// and does not clear old marks.
        /// </summary>
        private void button4_Click(object sender, RibbonControlEventArgs e) 
        { 
           
            if (Globals.ThisAddIn.Application.Presentations.Count < 1) 
            { 
                return; 
            } 

            if (Globals.ThisAddIn.Application.ActivePresentation.Slides.Count < 1) 
            { 
                return; 
            } 
            
            if (Globals.ThisAddIn.Application.ActiveWindow.Selection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionNone || Globals.ThisAddIn.Application.ActiveWindow.Selection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionSlides) 
            { 
                return; 
            } 
            allsentences.Clear(); 
            string thread_str = SelriVikCorrectMethod.GetCorrectResult("get_thread_number");
            // An empty thread-count reply is taken to mean the service is unreachable; the user is
            // told and nothing else happens.
            if (thread_str == "")
            {
                MessageBox.Show("无法连接到云服务,请检查网络！", SelriVikCorrectMethod.msgboxtitle);
                return;
            }
            
			start_time = DateTime.Now;
            accuracy = SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "checklevel");
            if (Globals.ThisAddIn.Application.ActiveWindow.Selection.ShapeRange.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                string[] aline = Globals.ThisAddIn.Application.ActiveWindow.Selection.TextRange.Text.Split('.', ';', '?', '!', '。', '；', '？', '！', '\r','\v');
                int ofs = 0;
                PriviNia.Result.PPTSentence ppts;
                ppts = new PriviNia.Result.PPTSentence();
                foreach (string myLine in aline)
                {
                    if (myLine.Trim() != "")
                    {
                        // Offsets are measured from the start of the selected text, so each
                        // sentence carries the selection's TextRange, not the whole frame's.
                        ppts.sentence = Globals.ThisAddIn.Application.ActiveWindow.Selection.TextRange;
                        ppts.text = myLine;
                        ppts.offset = ofs;
                        allsentences.Add(ppts);
                    }
                    ofs += myLine.Length + 1;
                }
            }
           
            if (allsentences.Count < 1) 
            { 
                return; 
            } 

            correct_num = 0;
			
			SelriVikCorrectMethod.selrivikcorrectresults.Clear();
			SelriVikCorrectMethod.selrivikthread.Clear();
			SelriVikCorrectMethod.addselrivikmark.Clear();
			
            SelriVikCorrectMethod.thread_exit=false;
            // Any other non-numeric reply would make int.Parse throw here; CorrectPassage falls
            // back to 16 in that case.
            thread_num = int.Parse(thread_str); 
            Thread[] t1 = new Thread[thread_num];

            if (progressfrm == null)
                progressfrm = new ProgressForm(allsentences.Count);
			
			 for (int i = 0; i < thread_num; i++)
             {
                 t1[i] = new Thread(SelriVikCorrectPassageByHttp);
                 SelriVikCorrectMethod.selrivikthread.Add(t1[i]);
             }
             progressfrm.ShowDialog();
			TimeSpan alltimespan;
            alltimespan = DateTime.Now - start_time;

            AddMarkProgressForm af;
            af = new AddMarkProgressForm("共用时:" + alltimespan.TotalSeconds.ToString("f1")+"秒");
            af.ShowDialog();
        }

        /// <summary>
        /// Finds the mark before or after the current position across all slides. Every mark gets a
        /// sortable key, the current position is found in the sorted order and its neighbour is
        /// returned, or null at either end or when there are no marks.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.Shape GetNextErrorShape(bool isdown)
        {

            float selectionTop = 0;
            bool selectionIsMark = false;
            float selectionLeft = 0;
            if (Globals.ThisAddIn.Application.Presentations.Count < 1 || Globals.ThisAddIn.Application.ActivePresentation.Slides.Count < 1)
            {
                return null;
            }
            // With no shape selected, the position is the top-left of the current slide (top 0,
            // left 0).
            if (Globals.ThisAddIn.Application.ActiveWindow.Selection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionNone || Globals.ThisAddIn.Application.ActiveWindow.Selection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                selectionTop = 0;
            }
            else
            {
                selectionTop = Globals.ThisAddIn.Application.ActiveWindow.Selection.ShapeRange.Top;

                // If the selection is itself a mark, its left edge is used too, so its key matches
                // its own entry in the dictionary.
                if (Globals.ThisAddIn.Application.ActiveWindow.Selection.ShapeRange.HasTextFrame == MsoTriState.msoTrue && Globals.ThisAddIn.Application.ActiveWindow.Selection.TextRange.Parent.Tags["selrivikcorrect"] != "")
                {
                    selectionIsMark = true;
                    selectionLeft = Globals.ThisAddIn.Application.ActiveWindow.Selection.ShapeRange.Left;
                }
            }

            Dictionary<string, Microsoft.Office.Interop.PowerPoint.Shape> tmpdict;
            tmpdict = new Dictionary<string, Microsoft.Office.Interop.PowerPoint.Shape>();

            foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in Globals.ThisAddIn.Application.ActivePresentation.Slides)
            {
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                {
                    //只取有差错信息的
                    if (shape.Tags["selrivikcorrect"] != "")
                    {
                        // The offsets pad each number to a fixed width, so ordering the keys as
                        // strings matches numeric order. Example: slide 3, top 120, left 45 gives
                        // "SelriVikCorrect_10003_1120_1045". This holds while top and left stay
                        // between -1000 and 8999.
                        string iKey = "SelriVikCorrect_" + (10000 + slide.SlideIndex).ToString() + "_" + (1000 + (int)shape.Top).ToString() + "_" + (1000 + (int)shape.Left).ToString();
                        // Two marks on the same slide at the same whole-point top and left share
                        // one key; only the first one is kept.
                        if (!tmpdict.ContainsKey(iKey))
                        {
                            tmpdict.Add(iKey, shape);
                        }
                    }
                }
            }

            if (tmpdict.Count < 1)
            {
                return null;
            }
            //找到本次选择项;
            string currentKey = "SelriVikCorrect_" + (10000 + Globals.ThisAddIn.Application.ActiveWindow.View.Slide.SlideIndex).ToString() + "_" + (1000 + (int)selectionTop).ToString() + "_" + (1000 + (int)selectionLeft).ToString();
            // If the selection is not a mark, a placeholder with a null shape is added at the
            // current position so it has a place in the order. Example: marks on slides 2 and 5
            // with nothing selected on slide 3 give key "SelriVikCorrect_10003_1000_1000" between
            // them, so down returns the slide 5 mark and up the slide 2 mark.
            if (selectionIsMark == false)
            {
                //找不到加入一项以免下面出现异常
                tmpdict.Add(currentKey, null);
            }
            var pairs = tmpdict.OrderBy(objDic => objDic.Key);
            int pairindex = 0;
            foreach (var shapepair in pairs)
            {
                if (shapepair.Key == currentKey)
                {
                    if (isdown == true)
                    {
                        // The placeholder is counted in tmpdict.Count, so the last index is Count
                        // - 1 whether or not it was added.
                        if (pairindex < tmpdict.Count - 1)
                        {
                            return pairs.ElementAt(pairindex + 1).Value;
                        }
                    }
                    else
                    {
                        if (pairindex > 0)
                        {
                            return pairs.ElementAt(pairindex - 1).Value;
                        }
                    }
                }
                pairindex = pairindex + 1;
            }
            return null;
        }
        private void button5_Click(object sender, RibbonControlEventArgs e) 
        { 
            // The mark's slide is selected first so its shape can be selected when it lies on a
            // different slide.
            Microsoft.Office.Interop.PowerPoint.Shape shapeobj = GetNextErrorShape(false);
            if (shapeobj != null)
            {
                Globals.ThisAddIn.Application.ActivePresentation.Slides[shapeobj.Parent.SlideIndex].Select();
                shapeobj.Select();
            }
        } 

        private void button6_Click(object sender, RibbonControlEventArgs e) 
        {
            Microsoft.Office.Interop.PowerPoint.Shape shapeobj = GetNextErrorShape(true);
            if (shapeobj != null)
            {
                Globals.ThisAddIn.Application.ActivePresentation.Slides[shapeobj.Parent.SlideIndex].Select();
                shapeobj.Select();
            }
        } 

        /// <summary>
        /// Like most feature buttons, an invalid token clears the stored username and token and
        /// opens login instead of the feature.
        /// </summary>
        private void button9_Click(object sender, RibbonControlEventArgs e) 
        {
			//校验令牌是否有效
			if (SelriVikCorrectMethod.IsTokenVaild() == false)
			{
				//登录
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "username", "");
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "token", "");
				LoginFrm logfrm;
				logfrm = new LoginFrm();
				logfrm.ShowDialog();
				return;
			}
            ReferenceForm rff;
            rff = new ReferenceForm();
            rff.ShowDialog(); 
        }

        /// <summary>
        /// Opens the domain dialog without a token check; CorrectPassage opens the same dialog when
        /// mode "1" has no domain.
        /// </summary>
        private void button1_Click(object sender, RibbonControlEventArgs e) 
        {
            SciSettingForm ssf;
            ssf = new SciSettingForm();
            ssf.ShowDialog(); 
        } 

       private void button13_Click(object sender, RibbonControlEventArgs e) 
        {
			if (SelriVikCorrectMethod.IsTokenVaild() == false)
			{
				//登录
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "username", "");
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "token", "");
				LoginFrm logfrm;
				logfrm = new LoginFrm();
				logfrm.ShowDialog();
				return;
			}

            Right_Dict rd;
            rd = new Right_Dict();
            rd.ShowDialog(); 
        } 

        private void button12_Click(object sender, RibbonControlEventArgs e) 
        {
			if (SelriVikCorrectMethod.IsTokenVaild() == false)
			{
				//登录
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "username", "");
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "token", "");
				LoginFrm logfrm;
				logfrm = new LoginFrm();
				logfrm.ShowDialog();
				return;
			}
            Wrong_Dict wd;
            wd = new Wrong_Dict();
            wd.ShowDialog(); 
        } 

        private void button11_Click(object sender, RibbonControlEventArgs e) 
        {
			if (SelriVikCorrectMethod.IsTokenVaild() == false)
			{
				//登录
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "username", "");
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "token", "");
				LoginFrm logfrm;
				logfrm = new LoginFrm();
				logfrm.ShowDialog();
				return;
			}
			Special_Dict sd;
            sd = new Special_Dict();
            sd.ShowDialog(); 
        } 

        /// <summary>
        /// Unlike the other dictionary buttons, this one opens its dialog without a token check.
        /// </summary>
        private void button10_Click(object sender, RibbonControlEventArgs e) 
        { 
            VipPerson_Dict vpd;
            vpd = new VipPerson_Dict();
            vpd.ShowDialog(); 
        } 
        private void button22_Click(object sender, RibbonControlEventArgs e) 
        {
            // If the correction URL or either Setting.ini path is blank, the connection settings
            // dialog opens first.
            if ((Globals.ThisAddIn.correct_url.Trim() == "") || (SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "Setting.ini", "SelriVikCorrect", "loginpath").Trim() == "") || (SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "Setting.ini", "SelriVikCorrect", "dicpath").Trim() == ""))
            {
                IPConfigForm ipcf;
                ipcf = new IPConfigForm();
                ipcf.ShowDialog();
            }
            // All three are checked again, so login opens only once the settings dialog has left
            // none blank.
            if ((Globals.ThisAddIn.correct_url.Trim() != "") && (SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "Setting.ini", "SelriVikCorrect", "loginpath").Trim() != "") && (SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "Setting.ini", "SelriVikCorrect", "dicpath").Trim() != ""))
            {
                LoginFrm loginf;
                loginf = new LoginFrm();
                loginf.ShowDialog();
            }
        } 

        private void button14_Click(object sender, RibbonControlEventArgs e) 
        {
			if (SelriVikCorrectMethod.IsTokenVaild() == false)
			{
				//登录
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "username", "");
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "token", "");
				LoginFrm logfrm;
				logfrm = new LoginFrm();
				logfrm.ShowDialog();
				return;
			}
			if(SelriVikCorrectMethod.errortablepane==null)
            {
				// The task pane is created once and kept in the shared errortablepane. Later
				// clicks show it again and refill it with "所有错误".
				SelriVikCorrectMethod.errortablepane = Globals.ThisAddIn.CustomTaskPanes.Add(new ErrorTable(), "勘误表");
				SelriVikCorrectMethod.errortablepane.Width = 400;
				SelriVikCorrectMethod.errortablepane.Visible = true;
				// The width is set again after docking as well as before it.
				SelriVikCorrectMethod.errortablepane.DockPosition = Microsoft.Office.Core.MsoCTPDockPosition.msoCTPDockPositionRight;
				SelriVikCorrectMethod.errortablepane.Width = 400;
           }
            else
            {
                SelriVikCorrectMethod.errortablepane.Visible = true;
                SelriVikCorrectMethod.errortablepane.Width = 400;
                ((ErrorTable)SelriVikCorrectMethod.errortablepane.Control).ListAllErrors("所有错误");
            }
        } 

        private void button15_Click(object sender, RibbonControlEventArgs e) 
        { 
			if (SelriVikCorrectMethod.IsTokenVaild() == false)
			{
				//登录
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "username", "");
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "token", "");
				LoginFrm logfrm;
				logfrm = new LoginFrm();
				logfrm.ShowDialog();
				return;
			}
            ErrorStats es;
            es = new ErrorStats();
            es.ShowDialog(); 
        } 

        private void button16_Click(object sender, RibbonControlEventArgs e) 
        {
			//校验令牌是否有效
			if (SelriVikCorrectMethod.IsTokenVaild() == false)
			{
				//登录
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "username", "");
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "token", "");
				LoginFrm logfrm;
				logfrm = new LoginFrm();
				logfrm.ShowDialog();
				return;
			}
			string url;
			// The URL prefix comes from the "button15_url" key; this handler is button16. The
			// selected text, escaped, is appended to it.
			url = SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "button15_url");

            string textselection="";
            // With nothing selected, or only whitespace selected, an empty query is appended. The
            // browser opens only when a prefix is configured.
            if (Globals.ThisAddIn.Application.ActiveWindow.Selection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionNone || Globals.ThisAddIn.Application.ActiveWindow.Selection.TextRange.Text.Trim() == "")
            {
                textselection = "";
            }
            else
            {
                textselection = Globals.ThisAddIn.Application.ActiveWindow.Selection.TextRange.Text;
            }
			if (url != "")
			{ 
				Process.Start(url + Uri.EscapeDataString(textselection));
			}
        } 

        private void button17_Click(object sender, RibbonControlEventArgs e) 
        {
			//校验令牌是否有效
			if (SelriVikCorrectMethod.IsTokenVaild() == false)
			{
				//登录
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "username", "");
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "token", "");
				LoginFrm logfrm;
				logfrm = new LoginFrm();
				logfrm.ShowDialog();
				return;
			}
			string textselection;
            
            // Reading TextRange throws when the selection holds no text; the catch turns that into
            // an empty query.
            try
            {
                textselection = Globals.ThisAddIn.Application.ActiveWindow.Selection.TextRange.Text;
            }
            catch
            {
                textselection = "";
            }
			// The prefix comes from the "button16_url" key and is opened even when it is empty.
			Process.Start(SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "button16_url") + Uri.EscapeDataString(textselection));
        } 

        private void button18_Click(object sender, RibbonControlEventArgs e) 
        { 
            string textselection;
            
            try
            {
                textselection = Globals.ThisAddIn.Application.ActiveWindow.Selection.TextRange.Text;
            }
            catch
            {
                textselection = "";
            }
            // With no selected text it opens the site's home page; otherwise it opens the item
            // page for the escaped selection. This button has no token check.
            if (textselection == "")
            {
				System.Diagnostics.Process.Start("http://baike.baidu.com");
                return;
            }
			System.Diagnostics.Process.Start("http://baike.baidu.com/item/" + Uri.EscapeDataString(textselection));
        } 

        private void button25_Click(object sender, RibbonControlEventArgs e) 
        {
			if (SelriVikCorrectMethod.IsTokenVaild() == false)
			{
				//登录
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "username", "");
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "token", "");
				LoginFrm logfrm;
				logfrm = new LoginFrm();
				logfrm.ShowDialog();
				return;
			}
            UserSetForm usf;
            usf = new UserSetForm();
            usf.ShowDialog(); 
        } 

        private void button19_Click(object sender, RibbonControlEventArgs e) 
        {
			// Opens whatever the "manual" value in Setting.ini points to.
			System.Diagnostics.Process.Start(SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "Setting.ini", "SelriVikCorrect", "manual")); 
        } 

        private void button21_Click(object sender, RibbonControlEventArgs e) 
        { 
            AboutForm af;
            af = new AboutForm();
            af.ShowDialog(); 
        } 

        private void button60_Click(object sender, RibbonControlEventArgs e) 
        {
			if (SelriVikCorrectMethod.IsTokenVaild() == false)
			{
				//登录
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "username", "");
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "token", "");
				LoginFrm logfrm;
				logfrm = new LoginFrm();
				logfrm.ShowDialog();
				return;
			}
			AdvanceSettingForm asf;
            asf = new AdvanceSettingForm();
            asf.ShowDialog(); 
        } 

        private void button28_Click(object sender, RibbonControlEventArgs e)
        {
			// An update script already in DownLoad means an update is pending, so its notes are
			// shown without checking again.
			if (File.Exists(SelriVikCorrectMethod.apppath + "DownLoad\\update.bat"))
			{
				string updatestr = GetUpdateStr();
				MessageBox.Show(SelriVikCorrectMethod.msgboxtitle + "有更新,重启WPS后生效,有以下更新内容：" + System.Environment.NewLine + updatestr, SelriVikCorrectMethod.msgboxtitle);
			}
			else
			{
				// Runs the update check, then looks for the script again to decide between the
				// update notes and the up-to-date message.
				Update.Check_Update();
				if (File.Exists(SelriVikCorrectMethod.apppath + "DownLoad\\update.bat"))
				{
					string updatestr = GetUpdateStr();
					MessageBox.Show(SelriVikCorrectMethod.msgboxtitle + "有更新,重启WPS后生效,有以下更新内容：" + System.Environment.NewLine + updatestr, SelriVikCorrectMethod.msgboxtitle);
				}
				else
				{
					MessageBox.Show(SelriVikCorrectMethod.msgboxtitle + "已是最新版本", SelriVikCorrectMethod.msgboxtitle);
				}
			}
        }

		private string GetUpdateStr()
        {
			XmlDocument xd = new XmlDocument();
			// With no resolver set, loading the file does not fetch external resources it refers
			// to.
			xd.XmlResolver = null;
			xd.Load(SelriVikCorrectMethod.apppath + "DownLoad\\update.config");
			XmlNodeList xnl = xd.SelectSingleNode("config").SelectSingleNode("UpdateItem").SelectNodes("Item");
			string updatestr="";
			foreach (XmlNode xn in xnl)
			{
				updatestr = updatestr + System.Environment.NewLine + xn.InnerText;
			}
			return updatestr;
        }

        private void button26_Click(object sender, RibbonControlEventArgs e)
        {
			if (SelriVikCorrectMethod.IsTokenVaild() == false)
			{
				//登录
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "username", "");
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "token", "");
				LoginFrm logfrm;
				logfrm = new LoginFrm();
				logfrm.ShowDialog();
				return;
			}
			// With nothing selected, or only whitespace, an empty lookup window opens instead of a
			// request being sent.
			if ((Globals.ThisAddIn.Application.ActiveWindow.Selection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionNone) || (Globals.ThisAddIn.Application.ActiveWindow.Selection.TextRange.Text.Trim() == ""))
			{
				CBookTipForm cbtf;
				cbtf = new CBookTipForm("", "");
				cbtf.ShowDialog();
				return;
			}
			// The selected word is URL-encoded and sent with the token. An empty response shows
			// nothing.
			string responsestr = SelriVikCorrectMethod.GetGeneralContent("dockingDictionaries?token=" + Globals.ThisAddIn.token + "&word=" + HttpUtility.UrlEncode(Globals.ThisAddIn.Application.ActiveWindow.Selection.TextRange.Text));
			if (responsestr != "")
			{
				JavaScriptSerializer jsonconverter = new JavaScriptSerializer();
				CBQueryWord cbd = jsonconverter.Deserialize<CBQueryWord>(responsestr);
				if (cbd.body != null)
				{
					// The reply's body field is itself a JSON string and is deserialized a second
					// time into CBBody.
					CBBody cbb = jsonconverter.Deserialize<CBBody>(cbd.body);
					string txt = "";
					string tip = "";
					foreach (CBContent cbc in cbb.content)
					{
						XmlDocument xd1;
						xd1 = new XmlDocument();
						xd1.XmlResolver = null;
						xd1.LoadXml(cbc.docXml);
						// An XPath starting with "//" searches the whole document, whatever node
						// it is run from. Each sense's text, with newlines and spaces removed,
						// ends with "@@" as a separator. Example: two senses "a b" and "c" give
						// "ab@@c@@".
						foreach (XmlNode xndoc in xd1.LastChild.SelectNodes("//sense"))
						{
							txt = txt + xndoc.InnerText.Replace("\n", "").Replace(" ", "") + "@@";
						}
						// Each content entry replaces the tip, so the source named is that of the
						// last entry.
						tip = "内容来源:聚典平台" + cbc.docSource;
					}
					// The window opens only if at least one sense was found.
					if (txt != "")
					{
						CBookTipForm cbtf;
						cbtf = new CBookTipForm(txt, tip);
						cbtf.ShowDialog();
					}
				}
			}
        }

        private void checkBox1_Click(object sender, RibbonControlEventArgs e)
        {
            // Saves the check box state as "sameword" 1 or 0. Nothing here reads it back into
            // checkBox1 when the ribbon loads.
            if (checkBox1.Checked == true)
            {
                SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "sameword", "1");
            }
            else
            {
                SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "sameword", "0");
            }
        }
       //模式以及相关功能一览
        private void button20_Click(object sender, RibbonControlEventArgs e)
        {
            // button20 and button59 act as a radio pair: Tag "true" and the checked image mark the
            // active mode, and switching writes correct_type "1" to both the ini file and memory.
            if (button20.Tag.ToString() != "true")
            {
                button20.Tag = "true";
                button20.Image = PriviNia.Resource._checked;
                button59.Tag = "false";
                button59.Image = PriviNia.Resource._unchecked;
                SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "correct_type", "1");
                Globals.ThisAddIn.correct_type = "1";
            }
            // These lines run even when the mode is already active, so ShowLoginedGroups can call
            // this handler just to refresh the URL and the visible groups. Mode "1" shows only the
            // domain group among these four.
            Globals.ThisAddIn.correct_url = SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "Setting.ini", "SelriVikCorrect", "correctpath" + Globals.ThisAddIn.correct_type);
            Globals.Ribbons.Ribbon1.group13.Visible = true;
            Globals.Ribbons.Ribbon1.group9.Visible = false;
            Globals.Ribbons.Ribbon1.group3.Visible = false;
            Globals.Ribbons.Ribbon1.group4.Visible = false;
        }

        private void button59_Click(object sender, RibbonControlEventArgs e)
        {
            // Mirror of button20_Click for mode "2": it writes correct_type "2" and sets the other
            // button's Tag to "false".
            if (button59.Tag.ToString() != "true")
            {
                button59.Tag = "true";
                button59.Image = PriviNia.Resource._checked;
                button20.Tag = "false";
                button20.Image = PriviNia.Resource._unchecked;
                SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "correct_type", "2");
                Globals.ThisAddIn.correct_type = "2";
            }
            // Mode "2" hides the domain group and shows the accuracy, dictionary and tools groups
            // plus button29.
            Globals.ThisAddIn.correct_url = SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "Setting.ini", "SelriVikCorrect", "correctpath" + Globals.ThisAddIn.correct_type);
            Globals.Ribbons.Ribbon1.group13.Visible = false;
            Globals.Ribbons.Ribbon1.group9.Visible = true;
            Globals.Ribbons.Ribbon1.group3.Visible = true;
            Globals.Ribbons.Ribbon1.group4.Visible = true;
            Globals.Ribbons.Ribbon1.button29.Visible = true;
        }

        private void button23_Click(object sender, RibbonControlEventArgs e)
        {
            // button23 and button24 are another radio pair. The choice is stored only as
            // checklevel "2" or "4", which later runs read into accuracy.
            if (button23.Tag.ToString() != "true")
            {
                button23.Tag = "true";
                button23.Image = PriviNia.Resource._checked;
                button24.Tag = "false";
                button24.Image = PriviNia.Resource._unchecked;
                SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "checklevel", "2");
            }
        }

        private void button24_Click(object sender, RibbonControlEventArgs e)
        {
            if (button24.Tag.ToString() != "true")
            {
                button24.Tag = "true";
                button24.Image = PriviNia.Resource._checked;
                button23.Tag = "false";
                button23.Image = PriviNia.Resource._unchecked;
                SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "checklevel", "4");
            }
        }

        private void button27_Click(object sender, RibbonControlEventArgs e)
        {
			if (SelriVikCorrectMethod.IsTokenVaild() == false)
			{
				//登录
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "username", "");
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "token", "");
				LoginFrm logfrm;
				logfrm = new LoginFrm();
				logfrm.ShowDialog();
				return;
			}
			// Opens the "web_site" value from UISetting.ini after the token check.
			System.Diagnostics.Process.Start(SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "web_site"));

        }

        /// <summary>
        /// Signs out by clearing the stored and in-memory username and token. All feature groups
        /// and button29 are hidden, and only the login group stays visible.
        /// </summary>
        private void button29_Click(object sender, RibbonControlEventArgs e)
        {
            SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "username", "");
            SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "token", "");
            SelriVikCorrectMethod.username = "";
            Globals.ThisAddIn.token = "";
            Globals.Ribbons.Ribbon1.group1.Visible = false;
            Globals.Ribbons.Ribbon1.group3.Visible = false;
            Globals.Ribbons.Ribbon1.group4.Visible = false;
            Globals.Ribbons.Ribbon1.group5.Visible = false;
            Globals.Ribbons.Ribbon1.group6.Visible = false;
            Globals.Ribbons.Ribbon1.group9.Visible = false;
            Globals.Ribbons.Ribbon1.group13.Visible = false;
            Globals.Ribbons.Ribbon1.button29.Visible = false;
            Globals.Ribbons.Ribbon1.group8.Visible = true;
        }

        /// <summary>
        /// The signed-in ribbon: the reverse of button29_Click, then the groups of the current
        /// mode as button20_Click / button59_Click set them.
        /// </summary>
        internal void ShowLoginedGroups()
        {
            group8.Visible = false;
            group6.Visible = true;
            group1.Visible = true;
            group5.Visible = true;
            // Only correct_type "1" selects button20's mode; any other value, an empty one
            // included, goes to button59's mode.
            if (Globals.ThisAddIn.correct_type == "1")
                button20_Click(null, null);
            else
                button59_Click(null, null);
        }

        private void button30_Click(object sender, RibbonControlEventArgs e)
        {
			if (SelriVikCorrectMethod.IsTokenVaild() == false)
			{
				//登录
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "username", "");
				SelriVikCorrectMethod.IniWriteValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "token", "");
				LoginFrm logfrm;
				logfrm = new LoginFrm();
				logfrm.ShowDialog();
				return;
			}
			string textselection = "";
            try
            {
                textselection = Globals.ThisAddIn.Application.ActiveWindow.Selection.TextRange.Text;
            }
            catch
            {
                textselection = "";
            }
			// Appends the escaped selection to the "button30_url" prefix. If reading the selection
			// fails, the prefix is opened with an empty query.
			System.Diagnostics.Process.Start(SelriVikCorrectMethod.IniReadValue(SelriVikCorrectMethod.apppath + "UISetting.ini", "SelriVikCorrect", "button30_url") + Uri.EscapeDataString(textselection));
		}
    } 
}
