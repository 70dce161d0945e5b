// Stand-in thunks (Module1) for the AutoCam engine: the ShowMotion storyboard; they unwrap the managed arguments.
internal unsafe partial class Module1
{
	internal static void Storyboard_SetViewportSize(AutoCam.Storyboard* b, int width, int height) => b->SetViewportSize(width, height);
	internal static bool Storyboard_Visible_get(AutoCam.Storyboard* b) => b->IsVisible;
	internal static void Storyboard_Visible_set(AutoCam.Storyboard* b, bool visible) => b->SetVisible(visible);
	internal static AutoCam.Storyboard.Mode Storyboard_Mode_get(AutoCam.Storyboard* b) => b->GetMode();
	internal static void Storyboard_Mode_set(AutoCam.Storyboard* b, AutoCam.Storyboard.Mode mode) => b->SetMode(mode);
	internal static void Storyboard_SetPosition(AutoCam.Storyboard* b, int x, int y) => b->SetPosition(x, y);
	internal static void Storyboard_ResetToEmptyStory(AutoCam.Storyboard* b) => b->ResetToEmptyStory();
	internal static bool Storyboard_IsMouseInRegion(AutoCam.Storyboard* b) => b->IsMouseInRegion();
	internal static bool Storyboard_IsPlayingBack(AutoCam.Storyboard* b) => b->IsPlayingBack;
	internal static bool Storyboard_PlaybackStory(AutoCam.Storyboard* b, AutoCam.Story* story) => b->PlaybackStory(story);
	internal static bool Storyboard_PlaybackSequence(AutoCam.Storyboard* b, AutoCamLink.Sequence sequence) => b->PlaybackSequence(sequence.op_Implicit());
	internal static bool Storyboard_PlaybackSingleShot(AutoCam.Storyboard* b, AutoCamLink.ShotSpecification shot) => b->PlaybackSingleShot(shot.op_Implicit());
	internal static bool Storyboard_IsPreviewing(AutoCam.Storyboard* b) => b->IsPreviewing;
	internal static bool Storyboard_PreviewShot(AutoCam.Storyboard* b, AutoCamLink.ShotSpecification shot, bool looped) => b->PreviewShot(shot.op_Implicit(), looped);
	internal static bool Storyboard_StopPlayback(AutoCam.Storyboard* b) => b->StopPlayback();
	internal static bool Storyboard_PausePlayback(AutoCam.Storyboard* b) => b->PausePlayback();
	internal static bool Storyboard_ResumePlayback(AutoCam.Storyboard* b) => b->ResumePlayback();
	internal static AutoCam.ShotSpecification* Storyboard_CreateShot(AutoCam.Storyboard* b, AutoCamLink.Sequence sequence) => b->CreateShot(sequence.op_Implicit());
	internal static bool Storyboard_ResetShotToDefaults(AutoCam.Storyboard* b, AutoCamLink.ShotSpecification shot) => b->ResetShotToDefaults(shot.op_Implicit());
	internal static AutoCam.ShotSpecification* Storyboard_GetShotForOpenMenu(AutoCam.Storyboard* b) => b->GetShotForOpenMenu();
	internal static AutoCam.Sequence* Storyboard_GetSequenceForShot(AutoCam.Storyboard* b, AutoCamLink.ShotSpecification shot) => b->GetSequenceForShot(shot.op_Implicit());
	internal static void Storyboard_EditShot(AutoCam.Storyboard* b, AutoCamLink.ShotSpecification shot) => b->EditShot(shot.op_Implicit());
	internal static AutoCam.ShotSpecification* Storyboard_GetShotInShotEditor(AutoCam.Storyboard* b) => b->GetShotInShotEditor();
	internal static void Storyboard_CloseShotEditor(AutoCam.Storyboard* b) => b->CloseShotEditor();
	internal static void Storyboard_DeleteShot(AutoCam.Storyboard* b, AutoCamLink.ShotSpecification shot) => b->DeleteShot(shot.op_Implicit());
	internal static void Storyboard_MoveShot(AutoCam.Storyboard* b, AutoCamLink.ShotSpecification shot, AutoCamLink.ShotSpecification before) => b->MoveShot(shot.op_Implicit(), before.op_Implicit());
	internal static void Storyboard_MoveSequence(AutoCam.Storyboard* b, AutoCamLink.Sequence sequence, AutoCamLink.Sequence before) => b->MoveSequence(sequence.op_Implicit(), before.op_Implicit());
	internal static void Storyboard_RefreshThumbnail(AutoCam.Storyboard* b, AutoCamLink.Sequence sequence, AutoCamLink.ShotSpecification shot) => b->RefreshThumbnail(sequence.op_Implicit(), shot.op_Implicit());
	internal static AutoCam.DynamicIcon2D* Storyboard_GetThumbnail(AutoCam.Storyboard* b, AutoCamLink.ShotSpecification shot) => b->GetThumbnail(shot.op_Implicit());
	internal static bool Storyboard_TargetSequence(AutoCam.Storyboard* b, AutoCamLink.Sequence sequence) => b->TargetSequence(sequence.op_Implicit());
	internal static bool Storyboard_TargetShot(AutoCam.Storyboard* b, AutoCamLink.ShotSpecification shot) => b->TargetShot(shot.op_Implicit());
	internal static AutoCam.Story* Storyboard_Story_get(AutoCam.Storyboard* b) => b->GetStory();
	internal static void Storyboard_Story_set(AutoCam.Storyboard* b, AutoCam.Story* story) => b->SetStory(story);
	internal static bool Storyboard_CanRecordWalk(AutoCam.Storyboard* b) => b->CanRecordWalk();
	internal static bool Storyboard_BeginRecordWalk(AutoCam.Storyboard* b) => b->BeginRecordWalk();
	internal static bool Storyboard_CancelRecordWalk(AutoCam.Storyboard* b) => b->CancelRecordWalk();
	internal static bool Storyboard_IsRecordingWalk(AutoCam.Storyboard* b) => b->IsRecordingWalk;
	internal static std.NativeCharBuffer* Storyboard_Tooltip_get(AutoCam.Storyboard* b) => b->GetTooltip();
	internal static bool Storyboard_AddObserver(AutoCam.Storyboard* b, AutoCamLink.StoryboardObserver observer) => b->AddObserver(AutoCamLink.StoryboardObserver.op_Implicit(observer));
	internal static void Storyboard_RemoveObserver(AutoCam.Storyboard* b, AutoCamLink.StoryboardObserver observer) => b->RemoveObserver(AutoCamLink.StoryboardObserver.op_Implicit(observer));
}
