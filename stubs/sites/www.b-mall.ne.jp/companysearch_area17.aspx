<tr id="ctl04_TodouhukenRow"><td><strong>�ΐ쌧</strong><ul></ul></td></tr>
