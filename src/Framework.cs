// The namespace that StatePanel, TestMuscle and TestScale import; nothing of it is used.
namespace Framework { }
