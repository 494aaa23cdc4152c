/*
 * Decides which question states come next in a guided setup flow. ResolveNext starts from the
 * tracker that the base ExpandStates returns for the incoming tracker, then tests the incoming
 * tracker against a fixed sequence of states; the first match adds, removes or sets states on the
 * returned tracker. The helpers chain into one another, for example VerifyUser → ConfirmUser →
 * VerifyAccess → CheckProfile → CheckAccessRights → CheckNextAccess → RecordSelectedUser → the
 * three Record*Flag methods → CheckCompany. The three fields are shared across those calls:
 * currentUser and company are loaded by LoadCurrentUser, while selectedUser is set by ConfirmUser
 * or LoadSelectedUser and must exist before RecordSelectedUser reads its options.
 */
using App;
using NorveTor.Internal;
using NorveTor.Public;
using System;

namespace App
{
    class InstallerPipeline : QuestionStep
    {
        /// <summary>
        /// Found by using the app's userEmail as the server id; it may be null, and
        /// RecordUserAnswer handles that case explicitly.
        /// </summary>
        private User currentUser;
        /// <summary>
        /// Read by RecordSelectedUser and the three flag methods, which dereference it without a
        /// null check.
        /// </summary>
        private User selectedUser;
        /// <summary>
        /// Looked up from currentUser.entreprise, and the key passed to that lookup is null when
        /// currentUser is null. StartNavigation reads hasLogo from it and CheckCompany reads
        /// hasActu.
        /// </summary>
        private Entreprise company;

        /// <summary>
        /// The branches are tested in source order and each returns right after its handler, so a
        /// tracker that holds several of these states is handled only by the first matching branch.
        /// Every path returns the same next instance that ExpandStates produced.
        /// </summary>
        public override StateTracker ResolveNext(StateTracker _handler)
        {
            StateTracker next = base.ExpandStates(_handler);

            // Compares the tracker with a new array of default-valued EState entries whose length
            // comes from c(2), so this branch matches the flow's opening position and begins
            // navigation.
            if (_handler.MatchesExactly(new EState[ConstantProvider.c(2)]))
            {
                this.StartNavigation(next);

                return next;
            }

            // Reloads the user before VerifyUser runs, because VerifyUser dereferences
            // currentUser. An incomplete profile then falls back to state c(685).
            if (_handler.IsTracked((EState)ConstantProvider.c(684)))
            {
                this.LoadCurrentUser();
                this.VerifyUser(next, (EState)ConstantProvider.c(685));

                return next;
            }

            // Each of the next four branches hands a state to its own Handle*Answer or
            // RecordUserAnswer method, and that method reads the session's answer for it.
            if (_handler.IsTracked((EState)ConstantProvider.c(340)))
            {
                this.HandleFirstAnswer(next);

                return next;
            }

            if (_handler.IsTracked((EState)ConstantProvider.c(686)))
            {
                this.RecordUserAnswer(next);

                return next;
            }

            if (_handler.IsTracked((EState)ConstantProvider.c(364)))
            {
                this.HandleSecondAnswer(next);

                return next;
            }

            if (_handler.IsTracked((EState)ConstantProvider.c(687)))
            {
                this.HandleThirdAnswer(next);

                return next;
            }

            if (_handler.IsTracked((EState)ConstantProvider.c(688)))
            {
                this.HandleFourthAnswer(next);

                return next;
            }

            // The expected array has state c(646) in slot c(1) and default values elsewhere.
            // c(646) is the user-choice state that RecordUserAnswer and ConfirmUser add, so this
            // branch loads the user picked there.
            EState[] userStates = new EState[ConstantProvider.c(2)];
            userStates[ConstantProvider.c(1)] = (EState)ConstantProvider.c(646);

            if (_handler.MatchesExactly(userStates))
            {
                this.LoadSelectedUser(next);

                return next;
            }

            // StartNavigation adds c(689) when the company has no logo. Passing c(684) as the
            // fallback means an incomplete profile re-adds the state whose branch reloads the
            // user.
            if (_handler.IsTracked((EState)ConstantProvider.c(689)))
            {
                this.VerifyUser(next, (EState)ConstantProvider.c(684));

                return next;
            }

            if (_handler.IsTracked((EState)ConstantProvider.c(690)))
            {
                this.HandleProfileAnswer(next);

                return next;
            }

            // c(691) is added first in RecordSelectedUser; here it leads directly to c(692), the
            // same state CheckCompany may add.
            if (_handler.IsTracked((EState)ConstantProvider.c(691)))
            {
                next.AddState((EState)ConstantProvider.c(692));

                return next;
            }

            if (_handler.IsTracked((EState)ConstantProvider.c(652)))
            {
                this.HandleFinalAnswer(next);

                return next;
            }

            // c(693) comes only from HandleProfileAnswer. When none of the branches above match
            // and c(693) is absent, next is returned exactly as ExpandStates built it.
            if (_handler.IsTracked((EState)ConstantProvider.c(693)))
            {
                next.SetState((EState)ConstantProvider.c(4));
            }

            return next;
        }

        /// <summary>
        /// Both lookups run every time this is called, so currentUser and company reflect the
        /// database as it stands at that moment. The company lookup depends on the user lookup
        /// having finished.
        /// </summary>
        private void LoadCurrentUser()
        {
            this.currentUser = DatabaseSetup.GetUserByServerId(MainApp.GetInstance().userEmail);

            User user = this.currentUser;
            string companyKey = user == null ? null : user.entreprise;

            this.company = DatabaseSetup.GetEnterpriseByServerId(companyKey);
        }

        /// <summary>
        /// Picks the first route from the app's accountType. Two configured texts each lead to a
        /// fixed state, and any other value routes on company.hasLogo. Because company is
        /// dereferenced only on that last route, the two account-type routes do not depend on the
        /// company lookup.
        /// </summary>
        private void StartNavigation(StateTracker tp)
        {
            this.LoadCurrentUser();

            string mode = MainApp.GetInstance().accountType;

            if (mode == StringTable.ConfigText32)
            {
                tp.AddState((EState)ConstantProvider.c(686));

                // For the first account type, c(340) is added only while the session lacks its
                // primary answers; its handler is HandleFirstAnswer.
                if (!base.Session.HasPrimaryAnswers())
                {
                    tp.AddState((EState)ConstantProvider.c(340));
                }

                return;
            }

            if (mode == StringTable.ConfigText31)
            {
                tp.AddState((EState)ConstantProvider.c(694));

                return;
            }

            if (this.company.hasLogo)
            {
                this.VerifyUser(tp, (EState)ConstantProvider.c(684));

                return;
            }

            tp.AddState((EState)ConstantProvider.c(689));
        }

        /// <summary>
        /// Prefills the user-choice question c(646). The server id is cast to FieldFlags as the
        /// answer Id, which LoadSelectedUser later reads back and turns into a string to look the
        /// user up again. Without a user, the answer carries Id c(1) and empty text.
        /// </summary>
        private void RecordUserAnswer(StateTracker tq)
        {
            if (this.currentUser == null)
            {
                tq.AddWithResult(
                    (EState)ConstantProvider.c(646),
                    new QuestionView.Answer()
                    {
                        Id = (FieldFlags)ConstantProvider.c(1),
                        FirstText = ""
                    });
            }
            else
            {
                tq.AddWithResult(
                    (EState)ConstantProvider.c(646),
                    new QuestionView.Answer()
                    {
                        Id = (FieldFlags)this.currentUser.IdServer,
                        FirstText = this.currentUser.NomPrenom
                    });
            }

            tq.AddState((EState)ConstantProvider.c(695));
        }

        /// <summary>
        /// Removes c(684) before branching so the reload state does not stay on the tracker. The
        /// test uses the User's own isProfileComplete, not this class's IsProfileComplete, which
        /// reads session answers instead.
        /// </summary>
        private void VerifyUser(StateTracker tr, EState ts)
        {
            tr.RemoveState((EState)ConstantProvider.c(684));

            if (this.currentUser.isProfileComplete())
            {
                this.ConfirmUser(tr);

                return;
            }

            tr.AddState(ts);
        }

        /// <summary>
        /// When the user count differs from c(2), c(646) is added without an answer so the choice
        /// is asked. Otherwise currentUser becomes the selection, its answer is prefilled, and the
        /// flow continues straight into VerifyAccess.
        /// </summary>
        private void ConfirmUser(StateTracker tt)
        {
            if (DatabaseSetup.CountUsers() != ConstantProvider.c(2))
            {
                tt.AddState((EState)ConstantProvider.c(646));

                return;
            }

            this.selectedUser = this.currentUser;

            tt.AddWithResult(
                (EState)ConstantProvider.c(646),
                new QuestionView.Answer()
                {
                    Id = (FieldFlags)this.currentUser.IdServer,
                    FirstText = this.currentUser.NomPrenom
                });

            this.VerifyAccess(tt);
        }

        /// <summary>
        /// Rebuilds the server id from the numeric field kind stored for c(539), the reverse of the
        /// cast used when the answer was recorded.
        /// </summary>
        private void LoadSelectedUser(StateTracker tu)
        {
            this.selectedUser = DatabaseSetup.GetUserByServerId(((int)base.Session.GetFieldKind((RecordState)ConstantProvider.c(539))).ToString());

            this.VerifyAccess(tu);
        }

        /// <summary>
        /// Adds c(696) in both cases. Without initial answers, question c(364) is asked and
        /// HandleSecondAnswer takes over later; with them, c(364) is prefilled with Id c(2) and the
        /// profile check runs now.
        /// </summary>
        private void VerifyAccess(StateTracker tv)
        {
            tv.AddState((EState)ConstantProvider.c(696));

            if (!base.Session.HasInitialAnswers())
            {
                tv.AddState((EState)ConstantProvider.c(364));

                return;
            }

            tv.AddWithResult(
                (EState)ConstantProvider.c(364),
                new QuestionView.Answer()
                {
                    Id = (FieldFlags)ConstantProvider.c(2)
                });

            this.CheckProfile(tv);
        }

        /// <summary>
        /// Runs up to two option-gated blocks, chosen by flags c(3) and c(2) on the session
        /// options, and then three checks that apply in every case. Any failing check returns the
        /// c(1)-based expression at once, and only a session that passes every check reaches the
        /// c(2)-based return. In each block a field kind of 0 fails, and a kind equal to c(3) also
        /// requires a companion text field to be filled.
        /// </summary>
        private bool IsProfileComplete()
        {
            if (((Enum)base.Session.State.Options).HasFlag((Enum)(FieldFlags)ConstantProvider.c(3)))
            {
                FieldFlags kind = base.Session.GetFieldKind((RecordState)ConstantProvider.c(485));

                if ((int)kind == 0)
                    return ConstantProvider.c(1) != 0;

                if ((int)kind == ConstantProvider.c(3)
                    && string.IsNullOrEmpty(base.Session.GetFieldText((RecordState)ConstantProvider.c(221))))
                    return ConstantProvider.c(1) != 0;

                if (string.IsNullOrEmpty(base.Session.GetFieldText((RecordState)ConstantProvider.c(100))))
                    return ConstantProvider.c(1) != 0;

                if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(24), (FieldFlags)ConstantProvider.c(1)))
                    return ConstantProvider.c(1) != 0;

                if (string.IsNullOrEmpty(base.Session.GetFieldText((RecordState)ConstantProvider.c(444))))
                    return ConstantProvider.c(1) != 0;

                if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(486), (FieldFlags)ConstantProvider.c(1)))
                    return ConstantProvider.c(1) != 0;

                if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(488), (FieldFlags)ConstantProvider.c(1)))
                    return ConstantProvider.c(1) != 0;

                if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(502), (FieldFlags)ConstantProvider.c(1)))
                    return ConstantProvider.c(1) != 0;
            }

            if (((Enum)base.Session.State.Options).HasFlag((Enum)(FieldFlags)ConstantProvider.c(2)))
            {
                FieldFlags kind = base.Session.GetFieldKind((RecordState)ConstantProvider.c(587));

                if ((int)kind == 0)
                    return ConstantProvider.c(1) != 0;

                if ((int)kind == ConstantProvider.c(3)
                    && string.IsNullOrEmpty(base.Session.GetFieldText((RecordState)ConstantProvider.c(607))))
                    return ConstantProvider.c(1) != 0;

                if (string.IsNullOrEmpty(base.Session.GetFieldText((RecordState)ConstantProvider.c(18))))
                    return ConstantProvider.c(1) != 0;

                if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(598), (FieldFlags)ConstantProvider.c(1)))
                    return ConstantProvider.c(1) != 0;

                if (string.IsNullOrEmpty(base.Session.GetFieldText((RecordState)ConstantProvider.c(75))))
                    return ConstantProvider.c(1) != 0;

                if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(487), (FieldFlags)ConstantProvider.c(1)))
                    return ConstantProvider.c(1) != 0;

                if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(21), (FieldFlags)ConstantProvider.c(1)))
                    return ConstantProvider.c(1) != 0;

                if (string.IsNullOrEmpty(base.Session.GetFieldText((RecordState)ConstantProvider.c(506))))
                    return ConstantProvider.c(1) != 0;
            }

            if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(26), (FieldFlags)ConstantProvider.c(1)))
                return ConstantProvider.c(1) != 0;

            if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(484), (FieldFlags)ConstantProvider.c(1)))
                return ConstantProvider.c(1) != 0;

            if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(489), (FieldFlags)ConstantProvider.c(1)))
                return ConstantProvider.c(1) != 0;

            return ConstantProvider.c(2) != 0;
        }

        /// <summary>
        /// CheckProfile continues to CheckAccessRights when IsProfileComplete returns true, and
        /// otherwise adds c(690), which ResolveNext passes to HandleProfileAnswer.
        /// </summary>
        private void CheckProfile(StateTracker tw)
        {
            if (this.IsProfileComplete())
            {
                this.CheckAccessRights(tw);

                return;
            }

            tw.AddState((EState)ConstantProvider.c(690));
        }

        /// <summary>
        /// If field c(697) is not of kind c(2), the access checks continue. Otherwise c(454) may be
        /// prefilled, depending on field c(358), and c(693) is added, which ResolveNext then turns
        /// into SetState(c(4)).
        /// </summary>
        private void HandleProfileAnswer(StateTracker tx)
        {
            if (!base.Session.HasFieldKind((RecordState)ConstantProvider.c(697), (FieldFlags)ConstantProvider.c(2)))
            {
                this.CheckAccessRights(tx);

                return;
            }

            if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(358), (FieldFlags)ConstantProvider.c(1)))
            {
                tx.AddWithResult(
                    (EState)ConstantProvider.c(454),
                    new QuestionView.Answer()
                    {
                        Id = (FieldFlags)ConstantProvider.c(2)
                    });
            }

            tx.AddState((EState)ConstantProvider.c(693));
        }

        /// <summary>
        /// With secondary answers present the selected user's options are recorded now. Otherwise
        /// c(687) is asked, and HandleThirdAnswer can reach RecordSelectedUser later.
        /// </summary>
        private void CheckNextAccess(StateTracker ty)
        {
            if (base.Session.HasSecondaryAnswers())
            {
                this.RecordSelectedUser(ty);

                return;
            }

            ty.AddState((EState)ConstantProvider.c(687));
        }

        /// <summary>
        /// HandleFirstAnswer and the other Handle* methods below first check one field for kind
        /// c(2) and call SetState when it matches. Otherwise they add a follow-up state or move
        /// further along the chain.
        /// </summary>
        private void HandleFirstAnswer(StateTracker tz)
        {
            if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(566), (FieldFlags)ConstantProvider.c(2)))
            {
                tz.SetState((EState)ConstantProvider.c(2));

                return;
            }

            tz.AddState((EState)ConstantProvider.c(698));
        }

        private void HandleSecondAnswer(StateTracker ua)
        {
            if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(699), (FieldFlags)ConstantProvider.c(2)))
            {
                ua.SetState((EState)ConstantProvider.c(4));

                return;
            }

            // c(700) is added before CheckAccessRights, so it is present even when that call adds
            // c(688) or moves on to recording the selected user.
            ua.AddState((EState)ConstantProvider.c(700));

            this.CheckAccessRights(ua);
        }

        private void HandleThirdAnswer(StateTracker ub)
        {
            if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(575), (FieldFlags)ConstantProvider.c(2)))
            {
                ub.SetState((EState)ConstantProvider.c(3));

                return;
            }

            this.RecordSelectedUser(ub);
        }

        private void HandleFourthAnswer(StateTracker uc)
        {
            if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(576), (FieldFlags)ConstantProvider.c(2)))
            {
                uc.SetState((EState)ConstantProvider.c(2));

                return;
            }

            // This tests initial answers, not the primary answers that CheckAccessRights tested
            // before adding c(688).
            if (base.Session.HasInitialAnswers())
            {
                this.CheckNextAccess(uc);

                return;
            }

            uc.AddState((EState)ConstantProvider.c(652));
        }

        private void HandleFinalAnswer(StateTracker ud)
        {
            if (base.Session.HasFieldKind((RecordState)ConstantProvider.c(117), (FieldFlags)ConstantProvider.c(2)))
            {
                ud.SetState((EState)ConstantProvider.c(4));

                return;
            }

            ud.SetState((EState)ConstantProvider.c(2));
        }

        /// <summary>
        /// selectedUser must already be set by ConfirmUser or LoadSelectedUser. The
        /// phone-per-client flag adds c(701) before the option fields are mapped.
        /// </summary>
        private void RecordSelectedUser(StateTracker ue)
        {
            ue.AddState((EState)ConstantProvider.c(691));

            if (this.selectedUser.demandeTelPourChaqueClient)
            {
                ue.AddState((EState)ConstantProvider.c(701));
            }

            this.RecordFirstFlag(ue);
        }

        /// <summary>
        /// RecordFirstFlag and the other two flag methods map a text option three ways. The first
        /// configured text adds the state unanswered, so it will be asked. The second prefills it
        /// with Id c(2). Any other text, including null, prefills Id c(3) because == with a null
        /// string is false.
        /// </summary>
        private void RecordFirstFlag(StateTracker uf)
        {
            string value = this.selectedUser.optionTel;

            if (value == StringResources.a(13159))
            {
                uf.AddState((EState)ConstantProvider.c(593));
            }
            else if (value == StringResources.a(13081))
            {
                uf.AddWithResult(
                    (EState)ConstantProvider.c(593),
                    new QuestionView.Answer()
                    {
                        Id = (FieldFlags)ConstantProvider.c(2)
                    });
            }
            else
            {
                uf.AddWithResult(
                    (EState)ConstantProvider.c(593),
                    new QuestionView.Answer()
                    {
                        Id = (FieldFlags)ConstantProvider.c(3)
                    });
            }

            this.RecordSecondFlag(uf);
        }

        /// <summary>
        /// Same mapping as RecordFirstFlag, applied to optionDecennale and state c(697).
        /// </summary>
        private void RecordSecondFlag(StateTracker ug)
        {
            string value = this.selectedUser.optionDecennale;

            if (value == StringResources.a(13159))
            {
                ug.AddState((EState)ConstantProvider.c(697));
            }
            else if (value == StringResources.a(13081))
            {
                ug.AddWithResult(
                    (EState)ConstantProvider.c(697),
                    new QuestionView.Answer()
                    {
                        Id = (FieldFlags)ConstantProvider.c(2)
                    });
            }
            else
            {
                ug.AddWithResult(
                    (EState)ConstantProvider.c(697),
                    new QuestionView.Answer()
                    {
                        Id = (FieldFlags)ConstantProvider.c(3)
                    });
            }

            this.RecordThirdFlag(ug);
        }

        /// <summary>
        /// Same mapping again, for optionCombustibles and state c(702). This is the last flag, so
        /// it ends the chain by calling CheckCompany.
        /// </summary>
        private void RecordThirdFlag(StateTracker uh)
        {
            string value = this.selectedUser.optionCombustibles;

            if (value == StringResources.a(13159))
            {
                uh.AddState((EState)ConstantProvider.c(702));
            }
            else if (value == StringResources.a(13081))
            {
                uh.AddWithResult(
                    (EState)ConstantProvider.c(702),
                    new QuestionView.Answer()
                    {
                        Id = (FieldFlags)ConstantProvider.c(2)
                    });
            }
            else
            {
                uh.AddWithResult(
                    (EState)ConstantProvider.c(702),
                    new QuestionView.Answer()
                    {
                        Id = (FieldFlags)ConstantProvider.c(3)
                    });
            }

            this.CheckCompany(uh);
        }

        /// <summary>
        /// A company with hasActu adds c(703) and stops. Otherwise c(692) is added only when the
        /// tracker reports an answered state.
        /// </summary>
        private void CheckCompany(StateTracker ui)
        {
            if (this.company.hasActu)
            {
                ui.AddState((EState)ConstantProvider.c(703));

                return;
            }

            if (ui.HasAnsweredState())
            {
                ui.AddState((EState)ConstantProvider.c(692));
            }
        }

        /// <summary>
        /// Without primary answers, c(688) is added and its handler is HandleFourthAnswer.
        /// </summary>
        private void CheckAccessRights(StateTracker uj)
        {
            if (base.Session.HasPrimaryAnswers())
            {
                this.CheckNextAccess(uj);

                return;
            }

            uj.AddState((EState)ConstantProvider.c(688));
        }

        /// <summary>
        /// The base class defines how this position value is used relative to other steps.
        /// </summary>
        public override int GetOrder()
        {
            return ConstantProvider.c(7);
        }

        /// <summary>
        /// Returns the comparison of constant c(1) with zero, so the result does not depend on any
        /// session data.
        /// </summary>
        public override bool CanAdvance()
        {
            return ConstantProvider.c(1) != 0;
        }
    }
}
