<tr id="ctl04_TodouhukenRow"><td><strong>ŒF–{Œ§</strong><ul></ul></td></tr>
